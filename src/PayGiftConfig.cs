/*
 * Fills dic with PayGiftConfig entries, keyed by ID, from the PayGiftConfig table. OnLoaded,
 * handed to CsvHelper.ParseCSV by load, clears the map first and reads four integer columns per
 * row.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PayGiftConfig
{
    public int ID;

    public int NeedGem;

    public int Job;

    public int Gift;
	public static Dictionary<int, PayGiftConfig> dic = new Dictionary<int, PayGiftConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PayGiftConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Index 3 is the first data row; rows 0 to 2 are skipped.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PayGiftConfig value = new PayGiftConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.ID);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.NeedGem);
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.Job);
		if(parse.Length > 3 && !string.IsNullOrEmpty(parse[3]))
			int.TryParse(parse[3],out value.Gift);
			// A missing or non-numeric ID is stored as 0, and a duplicate ID keeps the last row.
			dic[value.ID] = value;
		}
	}
}

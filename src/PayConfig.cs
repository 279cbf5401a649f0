/*
 * Loads the PayConfig table into a static map keyed by Id. load passes OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded clears dic and builds one entry per non-empty row from index 3
 * on. Numeric cells that are empty or unparsable leave their field at 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PayConfig
{
    public int Id;

    public int Platform;

    public string APPID;

    /// <summary>
    /// 图标
    /// </summary>
    public string Icon;

    /// <summary>
    /// 钱的种类
    /// </summary>
    public int MoneyType;

    /// <summary>
    /// 钱的数量
    /// </summary>
    public int MoneyCost;

    /// <summary>
    /// 金钻
    /// </summary>
    public int GemGet;

    /// <summary>
    /// 打折
    /// </summary>
    public int Off;

	public string[] KrProductId;

    public string CMPayPoint;
	public string[] WOYXPayCode;
	public static Dictionary<int, PayConfig> dic = new Dictionary<int, PayConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PayConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PayConfig value = new PayConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.Id);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.Platform);
		// APPID and Icon are copied even when empty, so they hold "" there, but they stay null
		// when the row is shorter.
		if(parse.Length > 2)
			value.APPID = parse[2];
		if(parse.Length > 3)
			value.Icon = parse[3];
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.MoneyType);
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.MoneyCost);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.GemGet);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.Off);
		// The last three columns are set only for non-empty cells, so an empty cell leaves
		// KrProductId, CMPayPoint or WOYXPayCode null instead of empty.
		if(parse.Length > 8 && !string.IsNullOrEmpty(parse[8]))
			value.KrProductId = CsvHelper.ToStringArray(parse[8]);
		if(parse.Length > 9 && !string.IsNullOrEmpty(parse[9]))
			value.CMPayPoint = parse[9];
		if(parse.Length > 10 && !string.IsNullOrEmpty(parse[10]))
			value.WOYXPayCode = CsvHelper.ToStringArray(parse[10]);
			// Platform is not part of the key: two rows with the same Id for different platforms
			// keep only the later one.
			dic[value.Id] = value;
		}
	}
}

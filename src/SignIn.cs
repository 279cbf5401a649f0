/*
 * Loads the "SignIn" table, after its first three rows, into SignIn records keyed by ID, with all
 * five columns parsed as integers by int.TryParse.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SignIn
{
	public int ID;
	public int Month;
	public int Day;
	public int ItemID;
	public int ItemNum;
	public static Dictionary<int, SignIn> dic = new Dictionary<int, SignIn>();

	public static void load()
	{
		CsvHelper.ParseCSV("SignIn", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] values = rows[i].ToArray();
			if(values.Length <= 0)
			{
				continue;
			}
			SignIn temp = new SignIn();
			//ID;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.ID );
			}
			//Month;
			if(values.Length > 1 && !string.IsNullOrEmpty(values[1]))
			{
				int.TryParse(values[1], out temp.Month );
			}
			//Day;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				int.TryParse(values[2], out temp.Day );
			}
			//ItemID;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.ItemID );
			}
			//ItemNum;
			if(values.Length > 4 && !string.IsNullOrEmpty(values[4]))
			{
				int.TryParse(values[4], out temp.ItemNum );
			}

			// The key is the ID cell alone, so two rows with the same ID keep only the later one,
			// whatever their Month and Day.
			dic[temp.ID] = temp;
		}
	}
}

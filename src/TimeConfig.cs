/*
 * Rows of the "TimeConfig" table are parsed into one TimeConfig per level. load hands the table
 * name to CsvHelper.ParseCSV with OnLoaded as the callback, and OnLoaded rebuilds the shared
 * static dic. Lookups by level read dic, so they find nothing until that callback has run.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Time building levels: production speed-up (time1) and maximum duration (time2), each with
/// the base level it needs and up to three item costs for its next level.
/// </summary>
[Serializable]
public class TimeConfig
{
	/// <summary>
	/// timeLevel is the key in dic; a row whose first cell is empty or not a number keeps 0 and is
	/// stored under key 0.
	/// </summary>
	public int timeLevel;
	public int time1;
	public int time1NeedLevel;
	/// <summary>
	/// Each cost is a pair of columns, an item id followed by its count; for example, cells 3 and 4
	/// are the first item and amount for raising time1.
	/// </summary>
	public int time1LevelUpConsume1;
	public int time1LevelUpConsumeNum1;
	public int time1LevelUpConsume2;
	public int time1LevelUpConsumeNum2;
	public int time1LevelUpConsume3;
	public int time1LevelUpConsumeNum3;
	public int time2;
	public int time2NeedLevel;
	public int time2LevelUpConsume1;
	public int time2LevelUpConsumeNum1;
	public int time2LevelUpConsume2;
	public int time2LevelUpConsumeNum2;
	public int time2LevelUpConsume3;
	public int time2LevelUpConsumeNum3;
	/// <summary>
	/// dic is shared by every caller and filled only by OnLoaded.
	/// </summary>
	public static Dictionary<int, TimeConfig> dic = new Dictionary<int, TimeConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("TimeConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by timeLevel, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first makes a reload drop levels that are no longer in the table instead of
		// keeping stale ones.
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			TimeConfig value = new TimeConfig();
			// A cell that fails int.TryParse sets its field to 0, so "abc" reads as 0, and an
			// empty cell is skipped and also stays 0.
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.timeLevel);
			if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out value.time1);
			if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out value.time1NeedLevel);
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.time1LevelUpConsume1);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.time1LevelUpConsumeNum1);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.time1LevelUpConsume2);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.time1LevelUpConsumeNum2);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.time1LevelUpConsume3);
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out value.time1LevelUpConsumeNum3);
			if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) int.TryParse(row[9], out value.time2);
			if (row.Length > 10 && !string.IsNullOrEmpty(row[10])) int.TryParse(row[10], out value.time2NeedLevel);
			if (row.Length > 11 && !string.IsNullOrEmpty(row[11])) int.TryParse(row[11], out value.time2LevelUpConsume1);
			if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) int.TryParse(row[12], out value.time2LevelUpConsumeNum1);
			if (row.Length > 13 && !string.IsNullOrEmpty(row[13])) int.TryParse(row[13], out value.time2LevelUpConsume2);
			if (row.Length > 14 && !string.IsNullOrEmpty(row[14])) int.TryParse(row[14], out value.time2LevelUpConsumeNum2);
			if (row.Length > 15 && !string.IsNullOrEmpty(row[15])) int.TryParse(row[15], out value.time2LevelUpConsume3);
			if (row.Length > 16 && !string.IsNullOrEmpty(row[16])) int.TryParse(row[16], out value.time2LevelUpConsumeNum3);
			// The indexer overwrites, so when two rows share a timeLevel the later row wins.
			dic[value.timeLevel] = value;
		}
	}
}

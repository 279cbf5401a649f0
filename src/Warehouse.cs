/*
 * Loads the warehouse level table from CSV into the static dic keyed by warehouseLevel, one
 * Warehouse per data row. Every column is an int read by position, and empty or non-numeric cells
 * leave 0, so an unused cost pair reads as 0 and 0.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Warehouse levels: storage limit, base level needed and up to three item costs.
/// </summary>
[Serializable]
public class Warehouse
{
	public int warehouseLevel;
	public int warehouseLimit;
	public int warehouseNeedLevel;
	public int warehouseLevelUpConsume1;
	public int warehouseLevelUpConsumeNum1;
	public int warehouseLevelUpConsume2;
	public int warehouseLevelUpConsumeNum2;
	public int warehouseLevelUpConsume3;
	public int warehouseLevelUpConsumeNum3;
	/// <summary>
	/// Refilled in place on each OnLoaded, so a lookup by level after a load sees the whole new
	/// table.
	/// </summary>
	public static Dictionary<int, Warehouse> dic = new Dictionary<int, Warehouse>();

	public static void load()
	{
		CsvHelper.ParseCSV("Warehouse", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by warehouseLevel, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Data starts at row 3, so a file with three rows or fewer leaves dic empty.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			Warehouse value = new Warehouse();
			// A missing or bad level parses to 0 and the row is stored under key 0; a repeated
			// level keeps the last row.
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.warehouseLevel);
			if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out value.warehouseLimit);
			if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out value.warehouseNeedLevel);
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.warehouseLevelUpConsume1);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.warehouseLevelUpConsumeNum1);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.warehouseLevelUpConsume2);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.warehouseLevelUpConsumeNum2);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.warehouseLevelUpConsume3);
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out value.warehouseLevelUpConsumeNum3);
			dic[value.warehouseLevel] = value;
		}
	}
}

/*
 * Loads the endless-mode item table from CSV into the static dic, one UseItemConfig per data row
 * keyed by itemId, with columns read by fixed position. Text and list columns are copied without
 * the empty check that the number columns use.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Items of the endless mode: price, how they are used and the bonus they give.
/// </summary>
[Serializable]
public class UseItemConfig
{
	public int itemId;
	public string itemIcon;
	public string itemDesc;
	public int itemType;
	public int unlimitedMode;
	public int itemSellType;
	public int itemPrice;
	public int profitType;
	public int useTime;
	public int[] propertyType;
	public float[] addPer;
	public int[] addNum;
	public int addItemId;
	public static Dictionary<int, UseItemConfig> dic = new Dictionary<int, UseItemConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("UseItemConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by itemId, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			UseItemConfig value = new UseItemConfig();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.itemId);
			// An empty cell stores an empty string; a row too short for this column leaves null.
			if (row.Length > 1) value.itemIcon = row[1];
			if (row.Length > 2) value.itemDesc = row[2];
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.itemType);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.unlimitedMode);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.itemSellType);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.itemPrice);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.profitType);
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out value.useTime);
			// The three list cells go to CsvHelper.ToIntArray and ToFloatArray as they stand, and
			// a row too short for them leaves the array null. Each array is parsed on its own, so
			// nothing here checks that their lengths agree.
			if (row.Length > 9) value.propertyType = CsvHelper.ToIntArray(row[9]);
			if (row.Length > 10) value.addPer = CsvHelper.ToFloatArray(row[10]);
			if (row.Length > 11) value.addNum = CsvHelper.ToIntArray(row[11]);
			if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) int.TryParse(row[12], out value.addItemId);
			// Duplicate item ids keep the last row, and an id that is missing or does not parse
			// falls to key 0.
			dic[value.itemId] = value;
		}
	}
}

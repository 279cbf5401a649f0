/*
 * Loads the DropItemConfig CSV table into a static lookup from item id to item name. load passes
 * OnLoaded to CsvHelper.ParseCSV. OnLoaded rebuilds dic from every row after the first three.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 物品掉落
/// </summary>
[Serializable]
public class DropItemConfig
{
	/// <summary>
	/// 物品id
	/// </summary>
	public int m_Id;
	/// <summary>
	/// 物品名称
	/// </summary>
	public string m_Name;
	
	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, DropItemConfig> dic = new Dictionary<int, DropItemConfig>();
	public static void load()
	{
		CsvHelper.ParseCSV("DropItemConfig", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				DropItemConfig value = new DropItemConfig();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.m_Id);
				}
				if (row.Length > 1)
				{
					// A blank name cell gives an empty string, and a one-cell row leaves m_Name
					// null.
					value.m_Name = row[1];
				}

				// A later row with the same id replaces the earlier one.
				dic[value.m_Id] = value;
			}
		}
	}
}

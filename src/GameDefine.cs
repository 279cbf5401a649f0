/*
 * Loads the GameDefine CSV table into a static lookup keyed by define id. Each row has a name, a
 * float list and an int list. load passes OnLoaded to CsvHelper.ParseCSV, and OnLoaded rebuilds
 * dic from every row after the first three.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 游戏定义
/// </summary>
[Serializable]
public class GameDefine
{
	/// <summary>
	/// 类型
	/// </summary>
	public int defineId;
	/// <summary>
	/// 名字
	/// </summary>
	public string defineName;
	/// <summary>
	/// 数值
	/// </summary>
	public float[] defineNum;
	/// <summary>
	/// 数值-对应类型，如果有道具类型可前往查阅
	/// </summary>
	public int[] defineType;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, GameDefine> dic = new Dictionary<int, GameDefine>();
	public static void load()
	{
		CsvHelper.ParseCSV("GameDefine", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				GameDefine value = new GameDefine();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.defineId);
				}
				if (row.Length > 1)
				{
					value.defineName = row[1];
				}
				if (row.Length > 2)
				{
					// Column 2 is read as floats and column 3 as ints. The two lists are not
					// length-checked against each other, and either stays null when the row ends
					// first.
					value.defineNum = CsvHelper.ToFloatArray(row[2]);
				}
				if (row.Length > 3)
				{
					value.defineType = CsvHelper.ToIntArray(row[3]);
				}

				// A duplicate defineId keeps the last row.
				dic[value.defineId] = value;
			}
		}
	}
}

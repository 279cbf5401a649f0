/*
 * Loads the CollectBuilding CSV table into a static lookup of building levels. load passes
 * OnLoaded to CsvHelper.ParseCSV as the callback. OnLoaded empties dic and turns each data row
 * into one CollectBuilding, reading cells by fixed column position. It stores each result under
 * its buildingLevel. Other code reads the shared dic once OnLoaded has run.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 采集物建筑
/// </summary>
[Serializable]
public class CollectBuilding
{
	/// <summary>
	/// 建筑等级
	/// </summary>
	public int buildingLevel;
	/// <summary>
	/// 建筑所需人物等级
	/// </summary>
	public int buildingNeedLevel;
	/// <summary>
	/// 该等级建筑可容纳某种资源数量
	/// </summary>
	public int buildingLimit;
	/// <summary>
	/// 建筑对应能产出的资源ID[建筑等级 = 采集物ID] 如果一级为粮仓则CollectBuilding.buildingOpenResource = [1,11] 下个建筑直接写11就行,以此类推
	/// </summary>
	public int[] buildingOpenResource;
	/// <summary>
	/// 该等级升级所需消耗采集物类型1，显示用，如果为0，那么无消耗，填1是粮食，其它填货币类型
	/// </summary>
	public int buildingLevelUpConsume1;
	/// <summary>
	/// 该等级升级所需消耗采集物数量1，显示用
	/// </summary>
	public int buildingLevelUpConsumeNum1;
	/// <summary>
	/// 该等级升级所需消耗采集物类型2，显示用
	/// </summary>
	public int buildingLevelUpConsume2;
	/// <summary>
	/// 该等级升级所需消耗采集物数量2，显示用
	/// </summary>
	public int buildingLevelUpConsumeNum2;
	/// <summary>
	/// 该等级升级所需消耗采集物类型3，显示用
	/// </summary>
	public int buildingLevelUpConsume3;
	/// <summary>
	/// 该等级升级所需消耗采集物数量3，显示用
	/// </summary>
	public int buildingLevelUpConsumeNum3;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, CollectBuilding> dic = new Dictionary<int, CollectBuilding>();
	/// <summary>
	/// Starts the load; dic is only filled when CsvHelper calls back into OnLoaded with the parsed
	/// rows.
	/// </summary>
	public static void load()
	{
		CsvHelper.ParseCSV("CollectBuilding", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first makes a second load replace the table rather than keep levels that the
		// new file no longer has.
		dic.Clear();
		// Index 3 is the first row read, so rows 0 to 2 are never treated as data; a file with
		// three or fewer rows leaves dic empty.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				CollectBuilding value = new CollectBuilding();
				// A numeric cell is parsed only when present and non-empty; a non-numeric cell
				// such as "abc" makes TryParse write 0, so it reads exactly like a blank one.
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.buildingLevel);
				}
				if (row.Length > 1 && !string.IsNullOrEmpty(row[1]))
				{
					int.TryParse(row[1], out value.buildingNeedLevel);
				}
				if (row.Length > 2 && !string.IsNullOrEmpty(row[2]))
				{
					int.TryParse(row[2], out value.buildingLimit);
				}
				if (row.Length > 3)
				{
					// Column 3 is assigned whenever it exists, even if blank; a row that ends
					// before it leaves buildingOpenResource null.
					value.buildingOpenResource = CsvHelper.ToIntArray(row[3]);
				}
				if (row.Length > 4 && !string.IsNullOrEmpty(row[4]))
				{
					int.TryParse(row[4], out value.buildingLevelUpConsume1);
				}
				if (row.Length > 5 && !string.IsNullOrEmpty(row[5]))
				{
					int.TryParse(row[5], out value.buildingLevelUpConsumeNum1);
				}
				if (row.Length > 6 && !string.IsNullOrEmpty(row[6]))
				{
					int.TryParse(row[6], out value.buildingLevelUpConsume2);
				}
				if (row.Length > 7 && !string.IsNullOrEmpty(row[7]))
				{
					int.TryParse(row[7], out value.buildingLevelUpConsumeNum2);
				}
				if (row.Length > 8 && !string.IsNullOrEmpty(row[8]))
				{
					int.TryParse(row[8], out value.buildingLevelUpConsume3);
				}
				if (row.Length > 9 && !string.IsNullOrEmpty(row[9]))
				{
					int.TryParse(row[9], out value.buildingLevelUpConsumeNum3);
				}

				// If a later row has the same level, it silently replaces the earlier one, and
				// rows with a blank level cell all land on key 0.
				dic[value.buildingLevel] = value;
			}
		}
	}
}

/*
 * Loads the SMTowerConfig table into dic keyed by floor id nID, keeping for each floor its gift
 * ids, icon and broadcast text lists, and transfer positions.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class SMTowerConfig
{
	// 层数ID
	public int nID;
	// 挑战通过后广播相关奖品ID
	public int[] nGiftID;
	// 名称
	public string Name;
	// 挑战通过奖品图标（大雁塔与小雁塔公用，无微缩版，自己缩）
	public string[] GiftIcon;
	// 挑战通过广播（如：恭喜 {0} 通过 {1} 获得了 {2}）
	public string[] GiftDesc;
	// 完美通关奖品图标（大雁塔与小雁塔公用，无微缩版，自己缩）
	public string[] PerfectGiftIcon;
	// 完美通关广播（如：恭喜 {0} 通过 {1} 获得了 {2}）
	public string[] PerfectGiftDesc;
	// 楼层传送位置
	public int[] TransPos;

	public static Dictionary<int, SMTowerConfig> dic = new Dictionary<int, SMTowerConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SMTowerConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();

		for (int i = 3; i < rows.Count; i++)
		{
			var item = rows[i].ToArray();
			if (item.Length <= 0)
			{
				continue;
			}
			SMTowerConfig data = new SMTowerConfig();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nID); };
			if (item.Length > 1) { data.nGiftID = CsvHelper.ToIntArray(item[1]); };
			if (item.Length > 2) { data.Name = item[2]; };
			// The icon and description columns become separate string arrays, and their entries
			// are not paired or length-checked against each other here.
			if (item.Length > 3) { data.GiftIcon = CsvHelper.ToStringArray(item[3]); };
			if (item.Length > 4) { data.GiftDesc = CsvHelper.ToStringArray(item[4]); };
			if (item.Length > 5) { data.PerfectGiftIcon = CsvHelper.ToStringArray(item[5]); };
			if (item.Length > 6) { data.PerfectGiftDesc = CsvHelper.ToStringArray(item[6]); };
			// TransPos is kept as a flat int array from the cell, with no grouping into
			// coordinates here.
			if (item.Length > 7) { data.TransPos = CsvHelper.ToIntArray(item[7]); };
			dic[data.nID] = data;
		}
	}
}

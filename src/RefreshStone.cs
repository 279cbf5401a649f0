/*
 * Loads the RefreshStone table into dic keyed by ID. All ten of its columns are integers, so each
 * field is either parsed from its cell or left at 0.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RefreshStone
{
	// 洗练石ID
	public int ID;
	// 道具最小等级
	public int minLevel;
	// 道具最大等级
	public int maxLevel;
	// 道具品质
	public int Quality;
	// 道具ID1
	public int ItemId1;
	// 道具ID2
	public int ItemId2;
	// 消费铜钱
	public int CostMoney;
	// 消费精力
	public int CostEnergy;
	// 获得洗髓1
	public int PureExp1;
	// 获得洗髓2
	public int PureExp2;

	public static Dictionary<int, RefreshStone> dic = new Dictionary<int, RefreshStone>();

	public static void load()
	{
		CsvHelper.ParseCSV("RefreshStone", OnLoaded, true);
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
			RefreshStone data = new RefreshStone();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.ID); };
			// minLevel and maxLevel are stored as given, with no check that minLevel stays at or
			// below maxLevel.
			if (item.Length > 1 && !string.IsNullOrEmpty(item[1])) { int.TryParse(item[1], out data.minLevel); };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.maxLevel); };
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.Quality); };
			if (item.Length > 4 && !string.IsNullOrEmpty(item[4])) { int.TryParse(item[4], out data.ItemId1); };
			if (item.Length > 5 && !string.IsNullOrEmpty(item[5])) { int.TryParse(item[5], out data.ItemId2); };
			// CostMoney and CostEnergy use int.TryParse, so a value beyond int range, such as
			// 3000000000, fails and becomes 0 rather than wrapping.
			if (item.Length > 6 && !string.IsNullOrEmpty(item[6])) { int.TryParse(item[6], out data.CostMoney); };
			if (item.Length > 7 && !string.IsNullOrEmpty(item[7])) { int.TryParse(item[7], out data.CostEnergy); };
			if (item.Length > 8 && !string.IsNullOrEmpty(item[8])) { int.TryParse(item[8], out data.PureExp1); };
			if (item.Length > 9 && !string.IsNullOrEmpty(item[9])) { int.TryParse(item[9], out data.PureExp2); };
			// A later row with the same ID overwrites the earlier one in dic.
			dic[data.ID] = data;
		}
	}
}

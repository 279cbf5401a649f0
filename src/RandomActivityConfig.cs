/*
 * Loads the RandomActivityConfig table into dic keyed by m_nCopyID, with each entry holding a
 * minimum and maximum level read as integers.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RandomActivityConfig
{
	// 关卡ID：刷新出的战标关卡ID
	public int m_nCopyID;
	// 最小等级
	public int m_nMinLv;
	// 最大等级
	public int m_nMaxLv;

	public static Dictionary<int, RandomActivityConfig> dic = new Dictionary<int, RandomActivityConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("RandomActivityConfig", OnLoaded, true);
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
			RandomActivityConfig data = new RandomActivityConfig();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.m_nCopyID); };
			// The two level bounds are read independently, with no check that m_nMinLv is at most
			// m_nMaxLv; either bound is 0 when its cell is blank.
			if (item.Length > 1 && !string.IsNullOrEmpty(item[1])) { int.TryParse(item[1], out data.m_nMinLv); };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.m_nMaxLv); };
			dic[data.m_nCopyID] = data;
		}
	}
}

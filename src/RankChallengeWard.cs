/*
 * Loads the RankChallengeWard table into dic keyed by nLevel, with each entry carrying a rank
 * range and a gift id.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RankChallengeWard
{
	// 战力赛难度等级
	public int nLevel;
	// 战力赛最小匹配区间
	public int nMinRank;
	// 战力赛最大匹配区间
	public int nMaxRank;
	// 战力赛奖励ID
	public int nGiftID;

	public static Dictionary<int, RankChallengeWard> dic = new Dictionary<int, RankChallengeWard>();

	public static void load()
	{
		CsvHelper.ParseCSV("RankChallengeWard", OnLoaded, true);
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
			RankChallengeWard data = new RankChallengeWard();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nLevel); };
			// nMinRank and nMaxRank come straight from their cells with no ordering check, and a
			// blank cell yields 0.
			if (item.Length > 1 && !string.IsNullOrEmpty(item[1])) { int.TryParse(item[1], out data.nMinRank); };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.nMaxRank); };
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.nGiftID); };
			// Entries are keyed by nLevel, so when two rows share a level only the later one is
			// kept.
			dic[data.nLevel] = data;
		}
	}
}

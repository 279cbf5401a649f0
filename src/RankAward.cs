/*
 * Parses the RankAward table into dic keyed by rankAwardId; load triggers the parse, and OnLoaded
 * builds one entry per row from index 3 on.
 */
using System.Collections.Generic;
using System.Globalization;
using CSVHelper;

[System.Serializable]
public class RankAward
{
	// 奖励id
	public int rankAwardId;
	// 名次范围
	public int[] rank;
	// 区间奖励礼包
	public int rankAwardGift;
	// 第一名额外奖励
	public int rankHighAward;
	// 需求达成值
	public float rankValueNum;

	public static Dictionary<int, RankAward> dic = new Dictionary<int, RankAward>();

	public static void load()
	{
		CsvHelper.ParseCSV("RankAward", OnLoaded, true);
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
			RankAward data = new RankAward();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.rankAwardId); };
			// rank holds whatever int array CsvHelper.ToIntArray returns for the cell; no element
			// count is enforced here.
			if (item.Length > 1) { data.rank = CsvHelper.ToIntArray(item[1]); };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.rankAwardGift); };
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.rankHighAward); };
			// rankValueNum is the one decimal column, parsed with the invariant culture so that
			// "0.5" reads as 0.5 on any locale.
			if (item.Length > 4 && !string.IsNullOrEmpty(item[4])) { float.TryParse(item[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rankValueNum); };
			dic[data.rankAwardId] = data;
		}
	}
}

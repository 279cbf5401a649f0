/*
 * Builds a buff-id lookup of description and icon text from the RankChallengeBuff table through
 * load and its OnLoaded callback.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RankChallengeBuff
{
	// 战力赛Buffid
	public int nBuffID;
	// Buff描述
	public string Desc;
	// Buff图标
	public string Icon;

	public static Dictionary<int, RankChallengeBuff> dic = new Dictionary<int, RankChallengeBuff>();

	public static void load()
	{
		CsvHelper.ParseCSV("RankChallengeBuff", OnLoaded, true);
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
			RankChallengeBuff data = new RankChallengeBuff();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nBuffID); };
			// Desc and Icon are copied verbatim, and a row with fewer than three cells leaves the
			// missing ones null.
			if (item.Length > 1) { data.Desc = item[1]; };
			if (item.Length > 2) { data.Icon = item[2]; };
			dic[data.nBuffID] = data;
		}
	}
}

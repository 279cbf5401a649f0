/*
 * Reads the RankConfig table into dic keyed by rankID, mixing integer settings such as update
 * type, update parameter and list size with several free-text columns. load starts the parse, and
 * OnLoaded clears and refills the map.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RankConfig
{
	// 排行榜ID
	public int rankID;
	// 排行榜名称
	public string rankName;
	// 刷新方式
	public int rankupdatetype;
	// 排行榜刷新参数
	public int rankupdatePram;
	// 排行榜上榜人数
	public int rankpeopleNum;
	// 自身排名公式
	public string rankmyself;
	// 排行榜显示项
	public string rankshow;
	// 排行榜显示排名类型
	public int ranktipsType;
	// 显示参数1
	public string ranktips1;
	// 显示参数2
	public string ranktips2;
	// 排行类型
	public int rankType;

	public static Dictionary<int, RankConfig> dic = new Dictionary<int, RankConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("RankConfig", OnLoaded, true);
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
			RankConfig data = new RankConfig();
			// Integer columns at 0, 2, 3, 4, 7 and 10 go through int.TryParse and fall back to 0;
			// the text columns at 1, 5, 6, 8 and 9 are stored unparsed.
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.rankID); };
			if (item.Length > 1) { data.rankName = item[1]; };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.rankupdatetype); };
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.rankupdatePram); };
			if (item.Length > 4 && !string.IsNullOrEmpty(item[4])) { int.TryParse(item[4], out data.rankpeopleNum); };
			// rankmyself and rankshow are kept as raw strings, and no formula or layout in them is
			// evaluated here.
			if (item.Length > 5) { data.rankmyself = item[5]; };
			if (item.Length > 6) { data.rankshow = item[6]; };
			if (item.Length > 7 && !string.IsNullOrEmpty(item[7])) { int.TryParse(item[7], out data.ranktipsType); };
			if (item.Length > 8) { data.ranktips1 = item[8]; };
			if (item.Length > 9) { data.ranktips2 = item[9]; };
			if (item.Length > 10 && !string.IsNullOrEmpty(item[10])) { int.TryParse(item[10], out data.rankType); };
			dic[data.rankID] = data;
		}
	}
}

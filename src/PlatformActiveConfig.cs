/*
 * Builds a per-platform lookup from the PlatformActiveConfig table: load starts parsing, and
 * OnLoaded clears dic and then adds one entry per data row keyed by Platform.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PlatformActiveConfig
{
	// 平台id
	public int Platform;
	// 活动类型
	public int[] ActiveType;
	// 礼包类型
	public int[] GiftType;
	// 活动标题
	public string[] Name;
	// Icon
	public string Icon;
	// 平台名称
	public string PlatformName;

	public static Dictionary<int, PlatformActiveConfig> dic = new Dictionary<int, PlatformActiveConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("PlatformActiveConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();

		// The first three parsed rows are skipped, so only index 3 onward becomes entries.
		for (int i = 3; i < rows.Count; i++)
		{
			var item = rows[i].ToArray();
			if (item.Length <= 0)
			{
				continue;
			}
			PlatformActiveConfig data = new PlatformActiveConfig();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.Platform); };
			if (item.Length > 1) { data.ActiveType = CsvHelper.ToIntArray(item[1]); };
			if (item.Length > 2) { data.GiftType = CsvHelper.ToIntArray(item[2]); };
			if (item.Length > 3) { data.Name = CsvHelper.ToStringArray(item[3]); };
			// Icon and PlatformName keep the cell text as-is, with no trimming or conversion.
			if (item.Length > 4) { data.Icon = item[4]; };
			if (item.Length > 5) { data.PlatformName = item[5]; };
			dic[data.Platform] = data;
		}
	}
}

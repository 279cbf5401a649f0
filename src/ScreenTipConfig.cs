/*
 * Loads the ScreenTipConfig table into dic, mapping each ID to a TipID, with both read as
 * integers.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ScreenTipConfig
{
	// ID
	public int ID;
	// 空投提示发送频道
	public int TipID;

	public static Dictionary<int, ScreenTipConfig> dic = new Dictionary<int, ScreenTipConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("ScreenTipConfig", OnLoaded, true);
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
			ScreenTipConfig data = new ScreenTipConfig();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.ID); };
			// A missing or non-numeric TipID cell leaves TipID at 0, and a bad ID cell files the
			// row under key 0.
			if (item.Length > 1 && !string.IsNullOrEmpty(item[1])) { int.TryParse(item[1], out data.TipID); };
			dic[data.ID] = data;
		}
	}
}

/*
 * Turns the PowerRoad table into dic, keyed by Id, with most columns split into arrays by
 * CsvHelper's array helpers. load triggers the parse, and OnLoaded clears and refills the map, so
 * a reload drops entries missing from the new table.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PowerRoad
{
	// 系统模块ID
	public int Id;
	// 系统模块名字
	public string SystemName;
	// 点击跳转类型
	public int UIType;
	// 单项对应小图标
	public string[] SingleIcon;
	// 单项名称
	public string[] SingleName;
	// 行为类型
	public int[] ActionType;
	// UiId
	public int[] UIId;
	// 任务系统检查点类型
	public int[] QuestType;
	// 任务ID
	public int[] Quest;
	// 提示
	public string[] TIPDesc;
	// 进度配置
	public int[] ProgressConf;

	public static Dictionary<int, PowerRoad> dic = new Dictionary<int, PowerRoad>();

	public static void load()
	{
		CsvHelper.ParseCSV("PowerRoad", OnLoaded, true);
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
			PowerRoad data = new PowerRoad();
			// A blank or non-numeric Id leaves Id at 0, so such rows share key 0 and the last one
			// wins.
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.Id); };
			if (item.Length > 1) { data.SystemName = item[1]; };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.UIType); };
			// Each array column from 3 to 10 is converted on its own; every array has whatever
			// length its cell yields, and nothing here compares lengths across columns.
			if (item.Length > 3) { data.SingleIcon = CsvHelper.ToStringArray(item[3]); };
			if (item.Length > 4) { data.SingleName = CsvHelper.ToStringArray(item[4]); };
			if (item.Length > 5) { data.ActionType = CsvHelper.ToIntArray(item[5]); };
			if (item.Length > 6) { data.UIId = CsvHelper.ToIntArray(item[6]); };
			if (item.Length > 7) { data.QuestType = CsvHelper.ToIntArray(item[7]); };
			if (item.Length > 8) { data.Quest = CsvHelper.ToIntArray(item[8]); };
			if (item.Length > 9) { data.TIPDesc = CsvHelper.ToStringArray(item[9]); };
			if (item.Length > 10) { data.ProgressConf = CsvHelper.ToIntArray(item[10]); };
			dic[data.Id] = data;
		}
	}
}

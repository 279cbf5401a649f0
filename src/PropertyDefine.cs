/*
 * Maps property ids to their name and description text from the PropertyDefine table, loaded
 * through load and filled by OnLoaded.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PropertyDefine
{
	// 属性ID
	public int propertyId;
	// 属性名
	public string propertyName;
	// 属性介绍
	public string propertyDefine;

	public static Dictionary<int, PropertyDefine> dic = new Dictionary<int, PropertyDefine>();

	public static void load()
	{
		CsvHelper.ParseCSV("PropertyDefine", OnLoaded, true);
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
			PropertyDefine data = new PropertyDefine();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.propertyId); };
			// A row with only an id keeps propertyName and propertyDefine null, because their
			// assignments are skipped when those columns are absent.
			if (item.Length > 1) { data.propertyName = item[1]; };
			if (item.Length > 2) { data.propertyDefine = item[2]; };
			dic[data.propertyId] = data;
		}
	}
}

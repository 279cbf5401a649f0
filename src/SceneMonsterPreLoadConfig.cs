/*
 * Maps scene names to lists of ids from the SceneMonsterPreLoadConfig table, keyed by the scene
 * string rather than by a number.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class SceneMonsterPreLoadConfig
{
	// 场景名称
	public string m_scene;
	// 怪物预加载列表
	public int[] m_Ids;

	public static Dictionary<string, SceneMonsterPreLoadConfig> dic = new Dictionary<string, SceneMonsterPreLoadConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SceneMonsterPreLoadConfig", OnLoaded, true);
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
			SceneMonsterPreLoadConfig data = new SceneMonsterPreLoadConfig();
			if (item.Length > 0) { data.m_scene = item[0]; };
			if (item.Length > 1) { data.m_Ids = CsvHelper.ToIntArray(item[1]); };
			// The scene name is used as the key exactly as read, so a lookup must match its text
			// exactly, including case and spacing.
			dic[data.m_scene] = data;
		}
	}
}

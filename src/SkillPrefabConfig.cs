/*
 * Maps each effectId to its effectName, read from the "SkillPrefabConfig" rows after the first
 * three; a blank or non-integer id is stored under key 0.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SkillPrefabConfig
{
	public int effectId;
	public string effectName;
	public static Dictionary<int, SkillPrefabConfig> dic = new Dictionary<int, SkillPrefabConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SkillPrefabConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] values = rows[i].ToArray();
			if(values.Length <= 0)
			{
				continue;
			}
			SkillPrefabConfig temp = new SkillPrefabConfig();
			//effectId;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.effectId );
			}
			//effectName;
			if(values.Length > 1)
			{
				// The name is stored as it stands, so an empty cell yields an empty string rather
				// than null.
				temp.effectName = values[1];
			}

			dic[temp.effectId] = temp;
		}
	}
}

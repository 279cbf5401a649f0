/*
 * Turns the MonsterPrefabConfig table into a static map from id to entry. load hands OnLoaded to
 * CsvHelper.ParseCSV by name, and OnLoaded empties dic and rebuilds it from the parsed rows.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class MonsterPrefabConfig
{
    /// <summary>
    /// ID
    /// </summary>
    public int m_Id;

    /// <summary>
    /// 名称
    /// </summary>
    public string m_Name;
	public static Dictionary<int, MonsterPrefabConfig> dic = new Dictionary<int, MonsterPrefabConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("MonsterPrefabConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Rows 0 to 2 are never read, so data starts at the fourth row; a table of three rows or
		// fewer leaves dic empty.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			MonsterPrefabConfig value = new MonsterPrefabConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.m_Id);
		if(parse.Length > 1)
			value.m_Name = parse[1];
			// This runs for every non-empty row, not just under the if above it. A missing or
			// non-numeric id stays 0, and a repeated id replaces the earlier entry.
			dic[value.m_Id] = value;
		}
	}
}

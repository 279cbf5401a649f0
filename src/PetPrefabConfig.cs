/*
 * Builds the PetPrefabConfig map from id to entry. load passes OnLoaded to CsvHelper.ParseCSV, and
 * OnLoaded clears dic and reads the id and name from each non-empty row after the first three.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetPrefabConfig
{
    /// <summary>
    /// ID
    /// </summary>
    public int m_Id;

    /// <summary>
    /// 名称
    /// </summary>
    public string m_Name;
	public static Dictionary<int, PetPrefabConfig> dic = new Dictionary<int, PetPrefabConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetPrefabConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetPrefabConfig value = new PetPrefabConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.m_Id);
		if(parse.Length > 1)
			value.m_Name = parse[1];
			// Runs for every non-empty row; an unparsable id lands under 0, and the last row with
			// a given id wins.
			dic[value.m_Id] = value;
		}
	}
}

/*
 * Builds a static lookup of NpcMap entries from the NpcMap table. load passes OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded clears dic before adding one entry per non-empty row past the
 * first three.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class NpcMap
{
    /// <summary>
    /// 场景地图ID，用来查找相对应的NPC
    /// </summary>
    public int Id;

    /// <summary>
    /// 小地图的NPC图标
    /// </summary>
    public string Icon;

    /// <summary>
    /// NPCID用于检索npc数据
    /// </summary>
    public int NpcId;

    /// <summary>
    /// 替换NPC配置表中的NPC名字
    /// </summary>
    public string NpcName;

    /// <summary>
    /// 替换NPC配置表中的NPC描述
    /// </summary>
    public string NpcDesc;
	public static Dictionary<int, NpcMap> dic = new Dictionary<int, NpcMap>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("NpcMap",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Rows 0 to 2 are skipped as header rows.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			NpcMap value = new NpcMap();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.Id);
		// String cells are copied as they are, so an empty cell gives "" and a missing trailing
		// column leaves the field null.
		if(parse.Length > 1)
			value.Icon = parse[1];
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.NpcId);
		if(parse.Length > 3)
			value.NpcName = parse[3];
		if(parse.Length > 4)
			value.NpcDesc = parse[4];
			// The key is Id, not NpcId, so two rows sharing a map Id keep only the later row.
			dic[value.Id] = value;
		}
	}
}

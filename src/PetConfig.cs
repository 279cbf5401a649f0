/*
 * Loads the PetConfig table into dic, keyed by petId. load passes OnLoaded to CsvHelper.ParseCSV,
 * and OnLoaded clears the map and reads 25 columns for each non-empty row from index 3 onward. The
 * columns hold text, single integers, and lists converted by CsvHelper.ToIntArray or ToFloatArray.
 * Every column is checked against the row length, so shorter rows leave later fields at 0 or null.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetConfig
{
    /// <summary>
    /// ID
    /// </summary>
    public int petId;

    /// <summary>
    /// 名称
    /// </summary>
    public string petName;

    /// <summary>
    /// 描述
    /// </summary>
    public string petDesc;

    /// <summary>
    /// 图标
    /// </summary>
    public string petIcon;

    /// <summary>
    /// 是否为全局的预设件
    /// </summary>
    public string petPrefabName;

    /// <summary>
    /// 宠物类型
    /// </summary>
    public int petType;

    /// <summary>
    /// 相克百分比
    /// </summary>
    public int petRestrainedPercentage;

    /// <summary>
    /// 被克百分比
    /// </summary>
    public int petRestraintPercentage;

    /// <summary>
    /// 属性类型
    /// </summary>
    public int[] petAttributeType;
    
    /// <summary>
    /// 属性初始数值
    /// </summary>
    public float[] petAttributeNum;
    
    /// <summary>
    /// 等级成长数值
    /// </summary>
    public float[] petAttributeLevelNum;
    
    /// <summary>
    /// 基础消耗
    /// </summary>
    public int petConsumptionBase;
    
    /// <summary>
    /// 消耗系数
    /// </summary>
    public int petConsumptionPram;
    
    /// <summary>
    /// 需要多少品质激活
    /// </summary>
    public int petActiveQuality;
    
    /// <summary>
    /// 属性品质成长数值
    /// </summary>
    public float[] petQualityGrowNum;
    
    /// <summary>
    /// 宠物进阶
    /// </summary>
    public int petAdvancedId;
    
    /// <summary>
    /// 技能1,2,3品质技能表宠物技能表中ID
    /// </summary>
    public int[] petSkillId;

    /// <summary>
    /// 需要多少星级激活
    /// </summary>
    public int petActiveStarLevel;
    
    /// <summary>
    /// 碎片物品id
    /// </summary>
    public int petPieceItemID;
    
    /// <summary>
    /// 每颗星消耗碎片数
    /// </summary>
    public int[] petStarItemNum;
    
    /// <summary>
    /// 升星成长
    /// </summary>
    public float[] petStarGrowNum;
    
    /// <summary>
    /// 升星最高完成奖励
    /// </summary>
    public int[] petStarConsumption;
    
    /// <summary>
    /// 技能1，2，3决斗技能的ID
    /// </summary>
    public int[] petNormalSkillId;
    
    /// <summary>
    /// 掩饰
    /// </summary>
    public string petBlind;
    
    /// <summary>
    /// 决斗技能成功几率
    /// </summary>
    public int[] petSkillFightNum;
	public static Dictionary<int, PetConfig> dic = new Dictionary<int, PetConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Rows 0 to 2 are skipped, so the first entry comes from the fourth row.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetConfig value = new PetConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.petId);
		// Columns 1 to 4 are copied as text: an empty cell becomes "", and a missing column leaves
		// the field null.
		if(parse.Length > 1)
			value.petName = parse[1];
		if(parse.Length > 2)
			value.petDesc = parse[2];
		if(parse.Length > 3)
			value.petIcon = parse[3];
		if(parse.Length > 4)
			value.petPrefabName = parse[4];
		// Integer columns are parsed only when non-empty; an empty or non-numeric cell leaves the
		// field at 0.
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.petType);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.petRestrainedPercentage);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.petRestraintPercentage);
		// Columns 8, 16, 19, 21, 22 and 24 go through ToIntArray, while 9, 10, 14 and 20 go
		// through ToFloatArray. Changing a field's element type needs the matching converter here.
		if(parse.Length > 8)
			value.petAttributeType = CsvHelper.ToIntArray(parse[8]);
		// petAttributeType, petAttributeNum and petAttributeLevelNum are parsed independently, and
		// their lengths are not compared.
		if(parse.Length > 9)
			value.petAttributeNum = CsvHelper.ToFloatArray(parse[9]);
		if(parse.Length > 10)
			value.petAttributeLevelNum = CsvHelper.ToFloatArray(parse[10]);
		if(parse.Length > 11 && !string.IsNullOrEmpty(parse[11]))
			int.TryParse(parse[11],out value.petConsumptionBase);
		if(parse.Length > 12 && !string.IsNullOrEmpty(parse[12]))
			int.TryParse(parse[12],out value.petConsumptionPram);
		if(parse.Length > 13 && !string.IsNullOrEmpty(parse[13]))
			int.TryParse(parse[13],out value.petActiveQuality);
		// Array columns are converted even when the cell is empty, unlike the guarded integer
		// columns.
		if(parse.Length > 14)
			value.petQualityGrowNum = CsvHelper.ToFloatArray(parse[14]);
		if(parse.Length > 15 && !string.IsNullOrEmpty(parse[15]))
			int.TryParse(parse[15],out value.petAdvancedId);
		if(parse.Length > 16)
			value.petSkillId = CsvHelper.ToIntArray(parse[16]);
		if(parse.Length > 17 && !string.IsNullOrEmpty(parse[17]))
			int.TryParse(parse[17],out value.petActiveStarLevel);
		if(parse.Length > 18 && !string.IsNullOrEmpty(parse[18]))
			int.TryParse(parse[18],out value.petPieceItemID);
		if(parse.Length > 19)
			value.petStarItemNum = CsvHelper.ToIntArray(parse[19]);
		if(parse.Length > 20)
			value.petStarGrowNum = CsvHelper.ToFloatArray(parse[20]);
		if(parse.Length > 21)
			value.petStarConsumption = CsvHelper.ToIntArray(parse[21]);
		if(parse.Length > 22)
			value.petNormalSkillId = CsvHelper.ToIntArray(parse[22]);
		// Column 23 is plain text placed between list columns, so it is copied without conversion.
		if(parse.Length > 23)
			value.petBlind = parse[23];
		if(parse.Length > 24)
			value.petSkillFightNum = CsvHelper.ToIntArray(parse[24]);
			// Stored for each non-empty row. A missing petId keys the entry as 0, and a duplicate
			// petId keeps the last row.
			dic[value.petId] = value;
		}
	}
}

using UnityEngine;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Bond level settings: the experience and items needed, plus the flat stat bonuses granted. Keyed
/// by bond level.
/// </summary>
[System.Serializable]
public class PetProximity
{
    public int nPetProximity;

    /// <summary>
    /// 经验值 
    /// </summary>
    public int nExp;

    /// <summary>
    /// 需要物品数量
    /// </summary>
    public int nNeedItemNum;

    /// <summary>
    /// 属性加成相应比例
    /// </summary>
    public float nAttrPercent;

    /// <summary>
    /// 生命值
    /// </summary>
    public int nAddMaxHealth;

    /// <summary>
    /// 精准
    /// </summary>
    public int nAddAttack;

    /// <summary>
    /// 物防
    /// </summary>
    public int nAddArmorClass;

    /// <summary>
    /// 魔防
    /// </summary>
    public int nAddRes;

    /// <summary>
    /// 回避
    /// </summary>
    public int nAddDodge;

    /// <summary>
    /// 暴击
    /// </summary>
    public int nAddCri;
	public static Dictionary<int, PetProximity> dic = new Dictionary<int, PetProximity>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetProximity",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// The three header rows are skipped.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetProximity value = new PetProximity();
		// A blank level cell gives key 0, and any blank numeric cell stays 0.
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.nPetProximity);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.nExp);
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.nNeedItemNum);
		// This is the only float column here. It is parsed with the invariant culture, so "0.5"
		// reads as 0.5 on every device.
		if(parse.Length > 3 && !string.IsNullOrEmpty(parse[3]))
			float.TryParse(parse[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.nAttrPercent);
		// Columns 4 to 9 are flat bonuses to health, accuracy, physical and magic defence, dodge
		// and critical, in that order.
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.nAddMaxHealth);
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.nAddAttack);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.nAddArmorClass);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.nAddRes);
		if(parse.Length > 8 && !string.IsNullOrEmpty(parse[8]))
			int.TryParse(parse[8],out value.nAddDodge);
		if(parse.Length > 9 && !string.IsNullOrEmpty(parse[9]))
			int.TryParse(parse[9],out value.nAddCri);
			// A repeated level replaces the earlier row.
			dic[value.nPetProximity] = value;
		}
	}
}

/*
 * Reads the PetClass table into dic, keyed by the nPetClass level in column 0. load hands OnLoaded
 * to CsvHelper.ParseCSV; OnLoaded clears the map and builds one entry per non-empty row after the
 * first three. Single numbers come from int.TryParse on non-empty cells, and lists come from
 * CsvHelper.ToIntArray.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetClass
{
    /// <summary>
    /// 宠物进阶等级 
    /// </summary>
    public int nPetClass;

    /// <summary>
    /// 进阶所需要的物品 
    /// </summary>
    public int[] nNeedItem;

    /// <summary>
    /// 所需物品数量 
    /// </summary>
    public int[] nNeedNum;

    /// <summary>
    /// 成功进阶提升品质百分比 
    /// </summary>
    public int nAddQua;

    /// <summary>
    /// 宠物融合所属的亲密度上限 
    /// </summary>
    public int nMaxProx;

    /// <summary>
    /// 此亲密度等级升级所需要消耗的物品进入百宝阁 
    /// </summary>
    public int[] nNeedItemBuyID;

    /// <summary>
    /// 进阶几率显示 
    /// </summary>
    public int nChanceShow;

    /// <summary>
    /// 实际进阶成功几率 
    /// </summary>
    public int nChanceReal;
	public static Dictionary<int, PetClass> dic = new Dictionary<int, PetClass>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetClass",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Rows 0 to 2 are not data and are skipped.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetClass value = new PetClass();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.nPetClass);
		// nNeedItem and nNeedNum come from separate columns, and nothing here checks that their
		// arrays have equal length.
		if(parse.Length > 1)
			value.nNeedItem = CsvHelper.ToIntArray(parse[1]);
		if(parse.Length > 2)
			value.nNeedNum = CsvHelper.ToIntArray(parse[2]);
		if(parse.Length > 3 && !string.IsNullOrEmpty(parse[3]))
			int.TryParse(parse[3],out value.nAddQua);
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.nMaxProx);
		// As with the other array columns, ToIntArray runs even on an empty cell, so what an empty
		// list becomes is decided by CsvHelper.
		if(parse.Length > 5)
			value.nNeedItemBuyID = CsvHelper.ToIntArray(parse[5]);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.nChanceShow);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.nChanceReal);
			// A row whose level is empty or non-numeric is stored under key 0, and a repeated
			// level keeps the last row.
			dic[value.nPetClass] = value;
		}
	}
}

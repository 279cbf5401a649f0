/*
 * Loads the NpcStore table into dic, keyed by the row's id. load gives OnLoaded to
 * CsvHelper.ParseCSV; OnLoaded clears the map, skips the first three rows, and fills each entry
 * column by column. Integer columns parse only non-empty cells, and a cell that fails to parse
 * reads as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class NpcStore
{
	public int id;
	public int NPCID;
	public int ItemId;
	public string ItemName;
	public int PageId;
	/// <summary>
    /// m_nCostType    1:金币、2:礼券
    /// </summary>
    public int CostType;

    /// <summary>
    /// m_nCost 商品价格
    /// </summary>
    public int[] CostNum;
	public int UpgradeID;

    public string PageName;

    /// <summary>
    /// 商店类型1，金币商店，2，蜂蜜商店，3点券商店，4烹饪食材，5英雄商店，100公会商店
    /// </summary>
    public int StoreType;

    /// <summary>
    /// 物品最大购买次数 m_nMaxBuyNum
    /// </summary>
    public int MaxBuyNum;
	public static Dictionary<int, NpcStore> dic = new Dictionary<int, NpcStore>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("NpcStore",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Data begins at index 3, so rows 0 to 2 never become entries.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			NpcStore value = new NpcStore();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.id);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.NPCID);
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.ItemId);
		if(parse.Length > 3)
			value.ItemName = parse[3];
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.PageId);
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.CostType);
		// Unlike the integer columns, CostNum is converted even when the cell is empty, so its
		// result for an empty cell depends on CsvHelper.ToIntArray.
		if(parse.Length > 6)
			value.CostNum = CsvHelper.ToIntArray(parse[6]);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.UpgradeID);
		if(parse.Length > 8)
			value.PageName = parse[8];
		if(parse.Length > 9 && !string.IsNullOrEmpty(parse[9]))
			int.TryParse(parse[9],out value.StoreType);
		if(parse.Length > 10 && !string.IsNullOrEmpty(parse[10]))
			int.TryParse(parse[10],out value.MaxBuyNum);
			// Only id is the key, so several rows for the same NPCID can coexist as long as their
			// ids differ. A repeated id keeps the last row.
			dic[value.id] = value;
		}
	}
}

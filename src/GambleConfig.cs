/*
 * Loads the GambleConfig CSV table into a static lookup keyed by the row ID. load hands OnLoaded
 * to CsvHelper.ParseCSV. OnLoaded clears dic and reads columns 0 to 13 of each data row in field
 * declaration order. Blank or non-numeric integer cells become 0. The three item columns are split
 * into separate integer arrays, and the icon and description are copied as text.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 抽奖配置
/// </summary>
[Serializable]
public class GambleConfig
{
	public System.Int32 ID;		///ID
	public System.Int32 nType;		///类型：1免费抽奖次数 2付费抽奖次数
	public System.Int32 GambleID;		///抽奖ID
	/// <summary>
	/// Only stored here; no chance in this file is summed or checked against it.
	/// </summary>
	public System.Int32 TotalChance;		///总的抽奖率分成 1000
	/// <summary>
	/// ItemID, ItemNum and ItemChance come from columns 4, 5 and 6 as separate lists; pairing is by
	/// index, and the loader does not check their lengths.
	/// </summary>
	public System.Int32[] ItemID;		///抽奖物品ID
	public System.Int32[] ItemNum;		///抽奖物品数量
	public System.Int32[] ItemChance;		///抽奖物品概率
	public System.String ItemIcon;		///抽奖物品图片
	public System.String ItemDesc;		///抽奖物品介绍
	/// <summary>
	/// APStart and APEnd are read independently, so this loader does not enforce that APStart is at
	/// most APEnd.
	/// </summary>
	public System.Int32 APStart;		///抽奖AP开始值
	public System.Int32 APEnd;		///抽奖AP结束值
	public System.Int32 pChance;		///随机概率区间内概率
	public System.Int32 ActiveTChance;		///活动总概率
	public System.Int32 ActivePChance;		///活动概率

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, GambleConfig> dic = new Dictionary<int, GambleConfig>();
	public static void load()
	{
		CsvHelper.ParseCSV("GambleConfig", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				GambleConfig value = new GambleConfig();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.ID);
				}
				if (row.Length > 1 && !string.IsNullOrEmpty(row[1]))
				{
					int.TryParse(row[1], out value.nType);
				}
				if (row.Length > 2 && !string.IsNullOrEmpty(row[2]))
				{
					int.TryParse(row[2], out value.GambleID);
				}
				if (row.Length > 3 && !string.IsNullOrEmpty(row[3]))
				{
					int.TryParse(row[3], out value.TotalChance);
				}
				if (row.Length > 4)
				{
					value.ItemID = CsvHelper.ToIntArray(row[4]);
				}
				if (row.Length > 5)
				{
					value.ItemNum = CsvHelper.ToIntArray(row[5]);
				}
				if (row.Length > 6)
				{
					value.ItemChance = CsvHelper.ToIntArray(row[6]);
				}
				if (row.Length > 7)
				{
					value.ItemIcon = row[7];
				}
				if (row.Length > 8)
				{
					value.ItemDesc = row[8];
				}
				if (row.Length > 9 && !string.IsNullOrEmpty(row[9]))
				{
					int.TryParse(row[9], out value.APStart);
				}
				if (row.Length > 10 && !string.IsNullOrEmpty(row[10]))
				{
					int.TryParse(row[10], out value.APEnd);
				}
				if (row.Length > 11 && !string.IsNullOrEmpty(row[11]))
				{
					int.TryParse(row[11], out value.pChance);
				}
				if (row.Length > 12 && !string.IsNullOrEmpty(row[12]))
				{
					int.TryParse(row[12], out value.ActiveTChance);
				}
				if (row.Length > 13 && !string.IsNullOrEmpty(row[13]))
				{
					int.TryParse(row[13], out value.ActivePChance);
				}

				// The dictionary key is ID, not GambleID, so several rows can share one GambleID
				// and each one is still kept.
				dic[value.ID] = value;
			}
		}
	}
}

/*
 * Loads the GiftConfig CSV table into a static lookup keyed by GiftId. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded rebuilds dic from the rows after the first three. The nested Params
 * type lets a GiftConfig row be assigned where only its prize lists are wanted.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 礼包配置
/// </summary>
[Serializable]
public class GiftConfig
{
	public System.Int32 GiftId;		///Id
	public System.String GiftName;		///名称
	public System.String GiftDesc;		///描述
	public System.Int32[] GiftPrizeID;		///礼包ItemID
	public System.Int32[] GiftPrizeNum;		///礼包礼物个数

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, GiftConfig> dic = new Dictionary<int, GiftConfig>();

	/// <summary>The gift's prizes as the mail detail reads them (a copy made on assignment from a row).</summary>
	public class Params
	{
		public System.Int32[] GiftPrizeID;
		public System.Int32[] GiftPrizeNum;
		public static implicit operator Params(GiftConfig row)
		{
			// A null row converts to null. Otherwise the new Params points at the same two arrays
			// as the row, so changing an element through one is seen through the other.
			return row == null ? null : new Params { GiftPrizeID = row.GiftPrizeID, GiftPrizeNum = row.GiftPrizeNum };
		}
	}
	public static void load()
	{
		CsvHelper.ParseCSV("GiftConfig", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				GiftConfig value = new GiftConfig();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.GiftId);
				}
				if (row.Length > 1)
				{
					value.GiftName = row[1];
				}
				if (row.Length > 2)
				{
					value.GiftDesc = row[2];
				}
				if (row.Length > 3)
				{
					// Prize ids come from column 3 and counts from column 4, paired by index
					// without a length check.
					value.GiftPrizeID = CsvHelper.ToIntArray(row[3]);
				}
				if (row.Length > 4)
				{
					value.GiftPrizeNum = CsvHelper.ToIntArray(row[4]);
				}
				// A blank id cell stores the gift under key 0, and duplicate ids keep the last
				// row.
				dic[value.GiftId] = value;
			}
		}
	}
}

/*
 * Fills ShopConfig.dic, keyed by shopId, from the parsed "ShopConfig" rows after the first three,
 * replacing what an earlier load put there. Integer columns stay 0 when blank or unparsable, the
 * four list columns come from CsvHelper.ToIntArray, and shopName is kept as text.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class ShopConfig
{
	public int shopId;
	public string shopName;
	public int shopResourceType;
	public int shopItemNum;
	public int[] shopRandomId;
	public int[] shopRandomTime;
	public int shopRefreshNeedType;
	public int[] shopRefreshTime;
	public int[] shopRefreshPrice;
	public int shopOpenLevel;
	public static Dictionary<int, ShopConfig> dic = new Dictionary<int, ShopConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("ShopConfig", OnLoaded, true);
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
			ShopConfig temp = new ShopConfig();
			//shopId;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.shopId );
			}
			//shopName;
			if(values.Length > 1)
			{
				temp.shopName = values[1];
			}
			//shopResourceType;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				int.TryParse(values[2], out temp.shopResourceType );
			}
			//shopItemNum;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.shopItemNum );
			}
			//shopRandomId;
			if(values.Length > 4)
			{
				// Unlike the integer columns, the list columns have no IsNullOrEmpty guard and are
				// handed to ToIntArray whenever the column exists.
				temp.shopRandomId = CsvHelper.ToIntArray(values[4]);
			}
			//shopRandomTime;
			if(values.Length > 5)
			{
				temp.shopRandomTime = CsvHelper.ToIntArray(values[5]);
			}
			//shopRefreshNeedType;
			if(values.Length > 6 && !string.IsNullOrEmpty(values[6]))
			{
				int.TryParse(values[6], out temp.shopRefreshNeedType );
			}
			//shopRefreshTime;
			if(values.Length > 7)
			{
				temp.shopRefreshTime = CsvHelper.ToIntArray(values[7]);
			}
			//shopRefreshPrice;
			if(values.Length > 8)
			{
				temp.shopRefreshPrice = CsvHelper.ToIntArray(values[8]);
			}
			//shopOpenLevel;
			if(values.Length > 9 && !string.IsNullOrEmpty(values[9]))
			{
				int.TryParse(values[9], out temp.shopOpenLevel );
			}

			// A row whose shopId cell is blank or not an integer is stored under key 0, replacing
			// any earlier entry with that key.
			dic[temp.shopId] = temp;
		}
	}
}

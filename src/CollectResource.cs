/*
 * Loads the CollectResource CSV table into a static lookup keyed by resource id. load hands
 * OnLoaded to CsvHelper.ParseCSV. OnLoaded rebuilds dic from every row after the first three,
 * mapping columns 0 to 9 onto the fields in declaration order. Text columns are copied as-is, and
 * numeric columns fall back to 0 when blank or unparsable.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 采集物
/// </summary>
[Serializable]
public class CollectResource
{
	/// <summary>
	/// 采集物ID
	/// </summary>
	public int resourceId;
	/// <summary>
	/// 采集物名字
	/// </summary>
	public string resourceName;
	/// <summary>
	/// 采集物资源图片
	/// </summary>
	public string resourceIconSmall;
	/// <summary>
	/// 现有数量
	/// </summary>
	public int resourceNum;
	/// <summary>
	/// 采集物等级,为方便界面显示
	/// </summary>
	public int resourceLevel;
	/// <summary>
	/// 12小数产出数量
	/// </summary>
	public int resourceProductNum;
	/// <summary>
	/// 消耗物资（采集物升级）类型1，与CustItemConfig中类型关联
	/// </summary>
	public int resourceConsumeType1;
	/// <summary>
	/// 消耗物资（采集物升级）数值1
	/// </summary>
	public int resourceConsumeNum1;
	/// <summary>
	/// 消耗物资（采集物升级）类型2
	/// </summary>
	public int resourceConsumeType2;
	/// <summary>
	/// 消耗物资（采集物升级）数值2
	/// </summary>
	public int resourceConsumeNum2;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, CollectResource> dic = new Dictionary<int, CollectResource>();
	public static void load()
	{
		CsvHelper.ParseCSV("CollectResource", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Emptied before filling, so ids dropped from the file disappear on reload.
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				CollectResource value = new CollectResource();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.resourceId);
				}
				// String cells skip the empty check: a blank name becomes an empty string, while a
				// row too short to reach the column leaves the name null.
				if (row.Length > 1)
				{
					value.resourceName = row[1];
				}
				if (row.Length > 2)
				{
					value.resourceIconSmall = row[2];
				}
				if (row.Length > 3 && !string.IsNullOrEmpty(row[3]))
				{
					// This sets the resourceNum that the table supplies for each loaded entry, and
					// every reload of the table writes it again.
					int.TryParse(row[3], out value.resourceNum);
				}
				if (row.Length > 4 && !string.IsNullOrEmpty(row[4]))
				{
					int.TryParse(row[4], out value.resourceLevel);
				}
				if (row.Length > 5 && !string.IsNullOrEmpty(row[5]))
				{
					int.TryParse(row[5], out value.resourceProductNum);
				}
				if (row.Length > 6 && !string.IsNullOrEmpty(row[6]))
				{
					int.TryParse(row[6], out value.resourceConsumeType1);
				}
				if (row.Length > 7 && !string.IsNullOrEmpty(row[7]))
				{
					int.TryParse(row[7], out value.resourceConsumeNum1);
				}
				if (row.Length > 8 && !string.IsNullOrEmpty(row[8]))
				{
					int.TryParse(row[8], out value.resourceConsumeType2);
				}
				if (row.Length > 9 && !string.IsNullOrEmpty(row[9]))
				{
					int.TryParse(row[9], out value.resourceConsumeNum2);
				}

				// Duplicate ids keep the last row; an id cell that is blank or not a number keys
				// the entry under 0.
				dic[value.resourceId] = value;
			}
		}
	}
}

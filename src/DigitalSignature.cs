/*
 * Loads the DigitalSignature CSV table into a static lookup from integer id to the signature text
 * held in column 1. The signature cell is stored exactly as read, with no parsing or checks on its
 * contents.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 数字签名
/// 用于购买渠道
/// 目前为google的RSA加密
/// </summary>
[Serializable]
public class DigitalSignature
{
	/// <summary>
	/// ID
	/// </summary>
	public int id;
	/// <summary>
	/// 签名字符串
	/// </summary>
	public string signature;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, DigitalSignature> dic = new Dictionary<int, DigitalSignature>();
	public static void load()
	{
		CsvHelper.ParseCSV("DigitalSignature", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		// The table is cleared first, and data rows begin at index 3.
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				DigitalSignature value = new DigitalSignature();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.id);
				}
				if (row.Length > 1)
				{
					value.signature = row[1];
				}

				// A blank id cell stores the signature under key 0.
				dic[value.id] = value;
			}
		}
	}
}

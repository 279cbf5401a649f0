using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 对白
/// </summary>
[Serializable]
public class Dialog
{
	/// <summary>
	/// ID
	/// </summary>
	public int dialogId;
	/// <summary>
	/// 说话子数
	/// </summary>
	public int count;
	/// <summary>
	/// 内容1 -如果是插入图片需另起2个数据：“图片名#0#-100#0#1#500#500”，“图片depth#结束之后是否会有间隔（0为无，1为有）#是否去除logo（0为去除，1为不去除）#暂留#动图宽#动图高#id”；
	/// </summary>
	public string content1;
	/// <summary>
	/// 内容2
	/// </summary>
	public string content2;
	/// <summary>
	/// 内容3
	/// </summary>
	public string content3;
	/// <summary>
	/// 内容4
	/// </summary>
	public string content4;
	/// <summary>
	/// 内容5
	/// </summary>
	public string content5;
	/// <summary>
	/// 内容6
	/// </summary>
	public string content6;
	/// <summary>
	/// 内容7
	/// </summary>
	public string content7;
	/// <summary>
	/// 内容8
	/// </summary>
	public string content8;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, Dialog> dic = new Dictionary<int, Dialog>();
	/// <summary>
	/// Loads the Dialog table through CsvHelper; rows arrive in OnLoaded.
	/// </summary>
	public static void load()
	{
		CsvHelper.ParseCSV("Dialog", OnLoaded, true);
	}
	
	/// <summary>
	/// dic is not cleared here, so repeated loads keep stale IDs.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Skips the three header rows.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				if (row.Length < 10)
				{
					int oldLength = row.Length;
					Array.Resize(ref row, 10);
					for (int j = oldLength; j < 10; j++)
					{
						row[j] = string.Empty;
					}
				}
				Dialog value = new Dialog();
				if (!string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.dialogId);
				}
				if (!string.IsNullOrEmpty(row[1]))
				{
					int.TryParse(row[1], out value.count);
				}
				// All ten columns are indexed; short rows were padded with empty cells above.
				value.content1 = row[2];
				value.content2 = row[3];
				value.content3 = row[4];
				value.content4 = row[5];
				value.content5 = row[6];
				value.content6 = row[7];
				value.content7 = row[8];
				value.content8 = row[9];
				
				// A duplicate dialogId keeps the last row; a blank ID becomes key 0.
				dic[value.dialogId] = value;
			}
		}
	}
}

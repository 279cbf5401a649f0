/*
 * Loads the GameTipConfig CSV table into a static lookup keyed by m_ID. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded clears dic, then maps columns 0 to 7 of every row after the first
 * three onto the fields in declaration order.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 游戏中的Tip和操作配置
/// </summary>
[Serializable]
public class GameTipConfig
{
	public System.Int32 m_ID;		///编号ID
	public System.Byte m_Type;		///类型
	public System.String m_Icon;		///图片
	public System.String m_des;		///具体内容
	public System.Int32[] m_Op;		///操作列表
	public System.Int32[] m_Params;		///操作参数列表
	public System.Int32 m_Menu;		///操作的界面
	public System.Int32 m_Scene;		///操作对应的游戏场景

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, GameTipConfig> dic = new Dictionary<int, GameTipConfig>();
	public static void load()
	{
		CsvHelper.ParseCSV("GameTipConfig", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				GameTipConfig value = new GameTipConfig();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.m_ID);
				}
				if (row.Length > 1 && !string.IsNullOrEmpty(row[1]))
				{
					// m_Type is a byte, so only 0 to 255 parse; a cell like "300" or "-1" fails
					// and leaves m_Type at 0.
					byte.TryParse(row[1], out value.m_Type);
				}
				if (row.Length > 2 )
				{
					value.m_Icon = row[2];
				}
				if (row.Length > 3 )
				{
					value.m_des = row[3];
				}
				if (row.Length > 4)
				{
					// m_Op and m_Params come from columns 4 and 5 as separate lists; matching an
					// operation to its parameters is left to whoever reads them.
					value.m_Op = CsvHelper.ToIntArray(row[4]);
				}
				if (row.Length > 5)
				{
					value.m_Params = CsvHelper.ToIntArray(row[5]);
				}
				if (row.Length > 6 && !string.IsNullOrEmpty(row[6]))
				{
					int.TryParse(row[6], out value.m_Menu);
				}
				if (row.Length > 7 && !string.IsNullOrEmpty(row[7]))
				{
					int.TryParse(row[7], out value.m_Scene);
				}

				dic[value.m_ID] = value;
			}
		}
	}
}

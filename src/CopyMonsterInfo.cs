/*
 * Loads the SceneMonsterConfig CSV table into CopyMonsterInfo records keyed by copy id.
 * CopyMonsterConfig.load hands OnLoaded to CsvHelper.ParseCSV. OnLoaded builds one CopyMonsterInfo
 * per data row. It splits the colon-separated monster id and count cells into its two lists and
 * stores the record in the static dic.
 */
using System;
using System.Collections.Generic;
using CSVHelper;


/// <summary>
/// 副本怪物的信息
/// </summary>
[Serializable]
public class CopyMonsterInfo
{
	/// <summary>
	/// 副本ID
	/// </summary>
	public int m_nCopyID;		
	/// <summary>
	/// 挂怪id列表
	/// </summary>
	public List<int> m_MonsterID;
	/// <summary>
	/// 挂怪数量列表
	/// </summary>
	public List<int> m_MonsterNum;
	
	/// <summary>
	/// Both lists start empty rather than null, so a row with blank monster cells still yields
	/// usable, zero-length lists.
	/// </summary>
	public CopyMonsterInfo()
	{
		m_nCopyID = 0;
		m_MonsterID = new List<int>();
		m_MonsterNum = new List<int>();
	}
}
	
	/// <summary>
	/// 副本怪物配置表
	/// </summary>
[Serializable]
public class CopyMonsterConfig
{
	// 梳理后数据
	// ConfigManager数据
	public static Dictionary<int, CopyMonsterInfo> dic = new Dictionary<int, CopyMonsterInfo>();
	
	/// <summary>
	/// ConfigManager初始化调用
	/// </summary>
	public static void load()
	{
		CsvHelper.ParseCSV("SceneMonsterConfig", OnLoaded, true);
	}
	
	/// <summary>
	/// ConfigManager初始化调用
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Data starts at index 3; the first three rows are skipped.
		for(int i = 3;i < rows.Count;i++)
		{
			CopyMonsterInfo Info = new CopyMonsterInfo();
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
					continue;
			if( !string.IsNullOrEmpty(row[0]) )
			{
				int.TryParse( row[0], out Info.m_nCopyID );
			}
			if( !string.IsNullOrEmpty(row[1]) )
			{
				// Cells are split on ':' only, so "101:102:103" becomes three entries.
				char[] separator   =   {':'};
				string[] strArray;
				strArray = row[1].Split(separator);

				foreach(string str in strArray)
				{
					int ID = 0;
					int.TryParse( str, out ID );
					// Zero and unparsable parts are dropped; "101:0:abc:103" gives the list [101,
					// 103].
					if(ID != 0)
						Info.m_MonsterID.Add(ID);
				}
			}
			if( !string.IsNullOrEmpty(row[2]) )
			{
				char[] separator   =   {':'};
				string[] strArray;
				strArray = row[2].Split(separator);
				
				foreach(string str in strArray)
				{
					int ID = 0;
					int.TryParse( str, out ID );
					if(ID != 0)
						Info.m_MonsterNum.Add(ID);
				}
			}
			// The entry is keyed by the copy id from column 0, and a duplicate id keeps the last
			// row.
			dic[Info.m_nCopyID] = Info;
		}
	}
}

/*
 * Loads the IconSetConfig CSV table into the static dic, keyed by each row's first cell, with the
 * second cell as m_File. load starts parsing, and OnLoaded fills the table when CsvHelper calls it
 * back.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class IconSetConfig
{
	public string m_Icon;
	public string m_File;
	public static Dictionary<string,IconSetConfig> dic = new Dictionary<string, IconSetConfig>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "IconSetConfig", OnLoaded, true ) ;
	}

	public static void OnLoaded(List<CSVHelper.CsvRow> rows)
	{
		dic.Clear();
		for(int i = 3;i < rows.Count ;i ++)
		{
			string[] data = rows[i].ToArray();
			if( data.Length <= 0 )
			{
				continue ;
			}
			IconSetConfig item = new IconSetConfig();
			if( data.Length > 0 )
			{
				item.m_Icon = data[0]  as string ;
			}
			if( data.Length > 1 )
			{
				item.m_File = data[1]  as string ;
			}
			dic[item.m_Icon] = item ;
		}
	}
}

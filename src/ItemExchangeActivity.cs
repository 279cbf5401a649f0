/*
 * Loads the ItemExchangeActivity CSV table into the static dic, keyed by nItemID, clearing it
 * first. Each row gives two integers, two integer lists converted by CsvHelper.ToIntArray, and a
 * trailing integer.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemExchangeActivity
{
	public int nItemID;
	public int nActivityID;
	public int[] nItemNeedID;
	public int[] nNum;
	public int nItemType;
	public static Dictionary<int,ItemExchangeActivity> dic = new Dictionary<int, ItemExchangeActivity>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "ItemExchangeActivity", OnLoaded, true ) ;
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
			ItemExchangeActivity item = new ItemExchangeActivity();
			if( data.Length > 0 && !string.IsNullOrEmpty(data[0]) )
			{
				int.TryParse( data[0], out item.nItemID );
			}
			if( data.Length > 1 && !string.IsNullOrEmpty(data[1]) )
			{
				int.TryParse( data[1], out item.nActivityID );
			}
			if( data.Length > 2 )
			{
				// The two lists stay null when the row ends before cell 2 or cell 3.
				item.nItemNeedID = CSVHelper.CsvHelper.ToIntArray( data[2] );
			}
			if( data.Length > 3 )
			{
				item.nNum = CSVHelper.CsvHelper.ToIntArray( data[3] );
			}
			if( data.Length > 4 && !string.IsNullOrEmpty(data[4]) )
			{
				int.TryParse( data[4], out item.nItemType );
			}
			// Rows sharing an nItemID overwrite one another, and the last one wins.
			dic[item.nItemID] = item ;
		}
	}
}

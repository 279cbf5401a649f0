/*
 * Loads the ItemConfig CSV table into the static dic, keyed by itemId, after clearing it. load
 * passes OnLoaded to CsvHelper.ParseCSV. OnLoaded reads each row from the fourth onward and maps
 * cells 0 to 13 to the fields. It checks the row length before every cell, so short rows leave
 * trailing fields at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemConfig
{
	public int itemId;
	public string itemName;
	public string itemIcon;
	public string itemDesc;
	public int itemType;
	public int itemStackNum;
	public int itemQuality;
	public int itemLimitLevel;
	public int[] itemPropertyAddition;
	public float[] itemPropertyValue;
	public int itemActionId;
	public int itemSellType;
	public int itemPrice;
	public int[] obtainRoute;
	public static Dictionary<int,ItemConfig> dic = new Dictionary<int, ItemConfig>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "ItemConfig", OnLoaded, true ) ;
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
			ItemConfig item = new ItemConfig();
			// Empty or unparsable integer cells leave the field at 0; a row without an itemId
			// lands under key 0.
			if(  data.Length > 0 && !string.IsNullOrEmpty(data[0]) )
			{
				int.TryParse( data[0], out item.itemId );
			}
			// Text cells are copied as they are, including empty strings.
			if( data.Length > 1 )
			{
				item.itemName = data[1]  as string ;
			}
			if( data.Length > 2 )
			{
				item.itemIcon = data[2]  as string ;
			}
			if( data.Length > 3 )
			{
				item.itemDesc = data[3]  as string ;
			}
			if( data.Length > 4 && !string.IsNullOrEmpty(data[4]) )
			{
				int.TryParse( data[4], out item.itemType );
			}
			if( data.Length > 5 && !string.IsNullOrEmpty(data[5]) )
			{
				int.TryParse( data[5], out item.itemStackNum );
			}
			if( data.Length > 6 && !string.IsNullOrEmpty(data[6]) )
			{
				int.TryParse( data[6], out item.itemQuality );
			}
			if( data.Length > 7 && !string.IsNullOrEmpty(data[7]) )
			{
				int.TryParse( data[7], out item.itemLimitLevel );
			}
			if( data.Length > 8 )
			{
				// Cells 8, 9 and 13 are list cells converted by CsvHelper.ToIntArray or
				// ToFloatArray; when the row ends before them, the arrays stay null.
				item.itemPropertyAddition = CSVHelper.CsvHelper.ToIntArray( data[8] );
			}
			if( data.Length > 9 )
			{
				item.itemPropertyValue = CSVHelper.CsvHelper.ToFloatArray( data[9] );
			}
			if( data.Length > 10 && !string.IsNullOrEmpty(data[10]) )
			{
				int.TryParse( data[10], out item.itemActionId );
			}
			if( data.Length > 11 && !string.IsNullOrEmpty(data[11]) )
			{
				int.TryParse( data[11], out item.itemSellType );
			}
			if( data.Length > 12 && !string.IsNullOrEmpty(data[12]) )
			{
				int.TryParse( data[12], out item.itemPrice );
			}
			if( data.Length > 13 )
			{
				item.obtainRoute = CSVHelper.CsvHelper.ToIntArray( data[13] );
			}
			// When the same itemId appears twice, the later row replaces the earlier entry.
			dic[item.itemId] = item ;
		}
	}
}

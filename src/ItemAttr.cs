/*
 * Loads the ItemAttr CSV table into the static dic, keyed by AttrID. Each row holds twenty string
 * attribute cells, each followed by an integer chance cell. load passes OnLoaded to
 * CsvHelper.ParseCSV as its callback, and OnLoaded stores one ItemAttr for each non-empty row from
 * the fourth row onward. dic is not cleared first, so a second load overwrites matching AttrIDs
 * and keeps every other entry from before.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemAttr
{
	public int AttrID;
	public string Attr1;
	public int Chance1;
	public string Attr2;
	public int Chance2;
	public string Attr3;
	public int Chance3;
	public string Attr4;
	public int Chance4;
	public string Attr5;
	public int Chance5;
	public string Attr6;
	public int Chance6;
	public string Attr7;
	public int Chance7;
	public string Attr8;
	public int Chance8;
	public string Attr9;
	public int Chance9;
	public string Attr10;
	public int Chance10;
	public string Attr11;
	public int Chance11;
	public string Attr12;
	public int Chance12;
	public string Attr13;
	public int Chance13;
	public string Attr14;
	public int Chance14;
	public string Attr15;
	public int Chance15;
	public string Attr16;
	public int Chance16;
	public string Attr17;
	public int Chance17;
	public string Attr18;
	public int Chance18;
	public string Attr19;
	public int Chance19;
	public string Attr20;
	public int Chance20;
	/// <summary>
	/// Shared by every caller, and filled only once the OnLoaded callback has run.
	/// </summary>
	public static Dictionary<int,ItemAttr> dic = new Dictionary<int, ItemAttr>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "ItemAttr", OnLoaded, true ) ;
	}

	public static void OnLoaded(List<CSVHelper.CsvRow> rows)
	{
		// Rows 0 to 2 are skipped, so data starts at index 3; a table with fewer than four rows
		// leaves dic unchanged.
		for(int i = 3;i < rows.Count ;i ++)
		{
			string[] data = rows[i].ToArray();
			if( data.Length <= 0 )
			{
				continue ;
			}
			ItemAttr item = new ItemAttr();
			// Each non-empty row needs at least 41 cells, since cells 0 to 40 are read directly by
			// index; a shorter row throws IndexOutOfRangeException.
			if( !string.IsNullOrEmpty(data[0]) )
			{
				int.TryParse( data[0], out item.AttrID );
			}
			// Pairs follow a fixed layout: Attr n comes from cell 2n-1 and Chance n from cell 2n.
			// So Attr1 is cell 1 with Chance1 at cell 2, and Attr20 is cell 39 with Chance20 at
			// cell 40.
			item.Attr1 = data[1]  as string ;
			// A blank or non-numeric chance cell leaves that Chance at 0, while the attribute
			// string is kept as given, even when it is empty.
			if( !string.IsNullOrEmpty(data[2]) )
			{
				int.TryParse( data[2], out item.Chance1 );
			}
			item.Attr2 = data[3]  as string ;
			if( !string.IsNullOrEmpty(data[4]) )
			{
				int.TryParse( data[4], out item.Chance2 );
			}
			item.Attr3 = data[5]  as string ;
			if( !string.IsNullOrEmpty(data[6]) )
			{
				int.TryParse( data[6], out item.Chance3 );
			}
			item.Attr4 = data[7]  as string ;
			if( !string.IsNullOrEmpty(data[8]) )
			{
				int.TryParse( data[8], out item.Chance4 );
			}
			item.Attr5 = data[9]  as string ;
			if( !string.IsNullOrEmpty(data[10]) )
			{
				int.TryParse( data[10], out item.Chance5 );
			}
			item.Attr6 = data[11]  as string ;
			if( !string.IsNullOrEmpty(data[12]) )
			{
				int.TryParse( data[12], out item.Chance6 );
			}
			item.Attr7 = data[13]  as string ;
			if( !string.IsNullOrEmpty(data[14]) )
			{
				int.TryParse( data[14], out item.Chance7 );
			}
			item.Attr8 = data[15]  as string ;
			if( !string.IsNullOrEmpty(data[16]) )
			{
				int.TryParse( data[16], out item.Chance8 );
			}
			item.Attr9 = data[17]  as string ;
			if( !string.IsNullOrEmpty(data[18]) )
			{
				int.TryParse( data[18], out item.Chance9 );
			}
			item.Attr10 = data[19]  as string ;
			if( !string.IsNullOrEmpty(data[20]) )
			{
				int.TryParse( data[20], out item.Chance10 );
			}
			item.Attr11 = data[21]  as string ;
			if( !string.IsNullOrEmpty(data[22]) )
			{
				int.TryParse( data[22], out item.Chance11 );
			}
			item.Attr12 = data[23]  as string ;
			if( !string.IsNullOrEmpty(data[24]) )
			{
				int.TryParse( data[24], out item.Chance12 );
			}
			item.Attr13 = data[25]  as string ;
			if( !string.IsNullOrEmpty(data[26]) )
			{
				int.TryParse( data[26], out item.Chance13 );
			}
			item.Attr14 = data[27]  as string ;
			if( !string.IsNullOrEmpty(data[28]) )
			{
				int.TryParse( data[28], out item.Chance14 );
			}
			item.Attr15 = data[29]  as string ;
			if( !string.IsNullOrEmpty(data[30]) )
			{
				int.TryParse( data[30], out item.Chance15 );
			}
			item.Attr16 = data[31]  as string ;
			if( !string.IsNullOrEmpty(data[32]) )
			{
				int.TryParse( data[32], out item.Chance16 );
			}
			item.Attr17 = data[33]  as string ;
			if( !string.IsNullOrEmpty(data[34]) )
			{
				int.TryParse( data[34], out item.Chance17 );
			}
			item.Attr18 = data[35]  as string ;
			if( !string.IsNullOrEmpty(data[36]) )
			{
				int.TryParse( data[36], out item.Chance18 );
			}
			item.Attr19 = data[37]  as string ;
			if( !string.IsNullOrEmpty(data[38]) )
			{
				int.TryParse( data[38], out item.Chance19 );
			}
			item.Attr20 = data[39]  as string ;
			if( !string.IsNullOrEmpty(data[40]) )
			{
				int.TryParse( data[40], out item.Chance20 );
			}
			// A later row with the same AttrID replaces the earlier one.
			dic[item.AttrID] = item ;
		}
	}
}

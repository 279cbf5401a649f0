/*
 * Loads the ItemCreate CSV table into the static dic, keyed by RuleId, with each row holding five
 * ID, Chance and Level triples as integers. load passes OnLoaded to CsvHelper.ParseCSV. OnLoaded
 * does not clear dic, so reloading replaces matching RuleIds and keeps the rest.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemCreate
{
	public int RuleId;
	public int ID1;
	public int Chance1;
	public int Level1;
	public int ID2;
	public int Chance2;
	public int Level2;
	public int ID3;
	public int Chance3;
	public int Level3;
	public int ID4;
	public int Chance4;
	public int Level4;
	public int ID5;
	public int Chance5;
	public int Level5;
	public static Dictionary<int,ItemCreate> dic = new Dictionary<int, ItemCreate>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "ItemCreate", OnLoaded, true ) ;
	}

	public static void OnLoaded(List<CSVHelper.CsvRow> rows)
	{
		// Reading starts at row index 3, skipping the first three rows.
		for(int i = 3;i < rows.Count ;i ++)
		{
			string[] data = rows[i].ToArray();
			if( data.Length <= 0 )
			{
				continue ;
			}
			ItemCreate item = new ItemCreate();
			// Every non-empty row must reach cell 15, since cells 0 to 15 are read directly by
			// index; a shorter row throws IndexOutOfRangeException.
			if( !string.IsNullOrEmpty(data[0]) )
			{
				int.TryParse( data[0], out item.RuleId );
			}
			if( !string.IsNullOrEmpty(data[1]) )
			{
				// Triple n uses cells 3n-2, 3n-1 and 3n: ID1, Chance1 and Level1 come from cells 1
				// to 3, and ID5, Chance5 and Level5 from cells 13 to 15. Blank or unparsable cells
				// leave 0.
				int.TryParse( data[1], out item.ID1 );
			}
			if( !string.IsNullOrEmpty(data[2]) )
			{
				int.TryParse( data[2], out item.Chance1 );
			}
			if( !string.IsNullOrEmpty(data[3]) )
			{
				int.TryParse( data[3], out item.Level1 );
			}
			if( !string.IsNullOrEmpty(data[4]) )
			{
				int.TryParse( data[4], out item.ID2 );
			}
			if( !string.IsNullOrEmpty(data[5]) )
			{
				int.TryParse( data[5], out item.Chance2 );
			}
			if( !string.IsNullOrEmpty(data[6]) )
			{
				int.TryParse( data[6], out item.Level2 );
			}
			if( !string.IsNullOrEmpty(data[7]) )
			{
				int.TryParse( data[7], out item.ID3 );
			}
			if( !string.IsNullOrEmpty(data[8]) )
			{
				int.TryParse( data[8], out item.Chance3 );
			}
			if( !string.IsNullOrEmpty(data[9]) )
			{
				int.TryParse( data[9], out item.Level3 );
			}
			if( !string.IsNullOrEmpty(data[10]) )
			{
				int.TryParse( data[10], out item.ID4 );
			}
			if( !string.IsNullOrEmpty(data[11]) )
			{
				int.TryParse( data[11], out item.Chance4 );
			}
			if( !string.IsNullOrEmpty(data[12]) )
			{
				int.TryParse( data[12], out item.Level4 );
			}
			if( !string.IsNullOrEmpty(data[13]) )
			{
				int.TryParse( data[13], out item.ID5 );
			}
			if( !string.IsNullOrEmpty(data[14]) )
			{
				int.TryParse( data[14], out item.Chance5 );
			}
			if( !string.IsNullOrEmpty(data[15]) )
			{
				int.TryParse( data[15], out item.Level5 );
			}
			dic[item.RuleId] = item ;
		}
	}
}

/*
 * Loads the InlaidStones CSV table into the static dic, keyed by StoneID. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded clears dic, then parses six integer columns per row, so dic holds
 * only the latest load.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InlaidStones
{
	public int StoneID;
	public int AfterCombine;
	public int AttrType;
	public int BaseNum;
	public int CombineNum;
	public int NeedGold;
	public static Dictionary<int,InlaidStones> dic = new Dictionary<int, InlaidStones>(); 
	
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "InlaidStones", OnLoaded, true ) ;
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
			InlaidStones item = new InlaidStones();
			if( data.Length > 0 && !string.IsNullOrEmpty(data[0]) )
			{
				// An empty cell, or one that TryParse rejects, leaves the field at 0; a row with
				// no StoneID is stored under key 0.
				int.TryParse( data[0], out item.StoneID );
			}
			if( data.Length > 1 && !string.IsNullOrEmpty(data[1]) )
			{
				int.TryParse( data[1], out item.AfterCombine );
			}
			if( data.Length > 2 && !string.IsNullOrEmpty(data[2]) )
			{
				int.TryParse( data[2], out item.AttrType );
			}
			if( data.Length > 3 && !string.IsNullOrEmpty(data[3]) )
			{
				int.TryParse( data[3], out item.BaseNum );
			}
			if( data.Length > 4 && !string.IsNullOrEmpty(data[4]) )
			{
				int.TryParse( data[4], out item.CombineNum );
			}
			if( data.Length > 5 && !string.IsNullOrEmpty(data[5]) )
			{
				int.TryParse( data[5], out item.NeedGold );
			}
			// Rows with the same StoneID overwrite each other, so the last row wins.
			dic[item.StoneID] = item ;
		}
	}
}

/*
 * Loads the ListConfig sheet into dic keyed by nListID. OnLoaded skips the first three rows, reads
 * the integers and ListName from columns 0 to 4, and passes column 5 to CsvHelper.ToStringArray
 * for KeyNumName.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class ListConfig
{
	public static Dictionary<int,ListConfig> dic = new Dictionary<int,ListConfig>();
		
	public ListConfig()
	{	
	}
	
	public int nListID;	public int Type;	public int Param;	public string ListName;	public int nMaxNum;	public string[] KeyNumName;
    
	public static void load()
	{
		CsvHelper.ParseCSV("ListConfig", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			ListConfig item = new ListConfig();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.nListID ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.Type ) ;
}{
				if( array.Length > 2 && !String.IsNullOrEmpty(array[2]))
				int.TryParse( array[ 2], out  item.Param ) ;
}{
				if( array.Length > 3)
				item.ListName = (array[3]) ;
}{
				if( array.Length > 4 && !String.IsNullOrEmpty(array[4]))
				int.TryParse( array[ 4], out  item.nMaxNum ) ;
}{
				// Unlike the integer columns, this cell goes to ToStringArray even when blank, so
				// an empty cell yields whatever that helper returns. A row without column 5 leaves
				// KeyNumName null.
				if( array.Length > 5)
				item.KeyNumName = CsvHelper.ToStringArray(array[5]) ;


}			
			dic[item.nListID] = item;
		}
	}
	
}

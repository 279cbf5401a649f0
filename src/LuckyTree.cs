/*
 * Loads the LuckyTree sheet into dic keyed by ID. Five integer columns (0 to 4) are parsed with
 * blank or invalid cells as 0, and ItemIcon and ItemDesc are copied as raw strings from columns 5
 * and 6.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class LuckyTree
{
	public static Dictionary<int,LuckyTree> dic = new Dictionary<int,LuckyTree>();
		
	public LuckyTree()
	{	
	}
	
	public int ID;	public int CostType;	public int ItemID;	public int ItemNum;	public int nChance;	public string ItemIcon;	public string ItemDesc;
    
	public static void load()
	{
		CsvHelper.ParseCSV("LuckyTree", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			LuckyTree item = new LuckyTree();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.ID ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.CostType ) ;
}{
				if( array.Length > 2 && !String.IsNullOrEmpty(array[2]))
				int.TryParse( array[ 2], out  item.ItemID ) ;
}{
				if( array.Length > 3 && !String.IsNullOrEmpty(array[3]))
				int.TryParse( array[ 3], out  item.ItemNum ) ;
}{
				if( array.Length > 4 && !String.IsNullOrEmpty(array[4]))
				int.TryParse( array[ 4], out  item.nChance ) ;
}{
				// String cells are copied as they are with no trimming. A blank cell gives an
				// empty string, and a row that ends before this column leaves the field null.
				if( array.Length > 5)
				item.ItemIcon = (array[5]) ;
}{
				if( array.Length > 6)
				item.ItemDesc = (array[6]) ;


}			
			// Duplicate IDs keep the last row.
			dic[item.ID] = item;
		}
	}
	
}

/*
 * Loads the MakeBuilding sheet into dic keyed by makeLevel, so a repeated level keeps only the
 * last row. Each row holds makeNeedLevel, an int array that CsvHelper.ToIntArray parses from
 * column 2, and three pairs of integer fields in columns 3 to 8.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class MakeBuilding
{
	public static Dictionary<int,MakeBuilding> dic = new Dictionary<int,MakeBuilding>();
		
	public MakeBuilding()
	{	
	}
	
	public int makeLevel;	public int makeNeedLevel;	public int[] makeOpen;	public int makeLevelupConsume1;	public int makeLevelupConsumeNum1;	public int makeLevelupConsume2;	public int makeLevelupConsumeNum2;	public int makeLevelupConsume3;	public int makeLevelupConsumeNum3;
    
	public static void load()
	{
		CsvHelper.ParseCSV("MakeBuilding", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			MakeBuilding item = new MakeBuilding();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.makeLevel ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.makeNeedLevel ) ;
}{
				// Column 2 goes through ToIntArray even when blank. Only a row shorter than three
				// cells leaves makeOpen null.
				if( array.Length > 2)
				item.makeOpen = CsvHelper.ToIntArray(array[2]) ;
}{
				// The pairs alternate: makeLevelupConsume1 and makeLevelupConsumeNum1 are columns
				// 3 and 4, pair 2 is 5 and 6, and pair 3 is 7 and 8. A pair whose cells are blank
				// loads as 0 and 0.
				if( array.Length > 3 && !String.IsNullOrEmpty(array[3]))
				int.TryParse( array[ 3], out  item.makeLevelupConsume1 ) ;
}{
				if( array.Length > 4 && !String.IsNullOrEmpty(array[4]))
				int.TryParse( array[ 4], out  item.makeLevelupConsumeNum1 ) ;
}{
				if( array.Length > 5 && !String.IsNullOrEmpty(array[5]))
				int.TryParse( array[ 5], out  item.makeLevelupConsume2 ) ;
}{
				if( array.Length > 6 && !String.IsNullOrEmpty(array[6]))
				int.TryParse( array[ 6], out  item.makeLevelupConsumeNum2 ) ;
}{
				if( array.Length > 7 && !String.IsNullOrEmpty(array[7]))
				int.TryParse( array[ 7], out  item.makeLevelupConsume3 ) ;
}{
				if( array.Length > 8 && !String.IsNullOrEmpty(array[8]))
				int.TryParse( array[ 8], out  item.makeLevelupConsumeNum3 ) ;


}			
			dic[item.makeLevel] = item;
		}
	}
	
}

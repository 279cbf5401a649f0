/*
 * Loads the LotteryConfig sheet into dic keyed by LotteryID. OnLoaded reads eleven integer
 * columns, 0 to 10, where a blank or invalid cell gives 0, then passes columns 11, 12 and 13 to
 * CsvHelper.ToIntArray for the three array fields. The table is empty until CsvHelper calls
 * OnLoaded, and each call replaces it.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class LotteryConfig
{
	public static Dictionary<int,LotteryConfig> dic = new Dictionary<int,LotteryConfig>();
		
	public LotteryConfig()
	{	
	}
	
	/// <summary>
	/// The three int[] fields come last in the sheet, and each is null when the row ends before its
	/// column.
	/// </summary>
	public int LotteryID;	public int LotteryBuyItemID;	public int LotteryBuyItemNum;	public int LotteryResourceType;	public int LotteryResourceNum1;	public int LotteryResourceNum2;	public int LotteryCDTime;	public int LotteryFreeTimes;	public int LotteryFirstDropID;	public int LotterySpecialTimes;	public int LotterySpecialDropID;	public int[] LotteryLevelRequire;	public int[] LotteryDropID;	public int[] LotteryDropIDChance;
    
	public static void load()
	{
		CsvHelper.ParseCSV("LotteryConfig", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			LotteryConfig item = new LotteryConfig();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.LotteryID ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.LotteryBuyItemID ) ;
}{
				if( array.Length > 2 && !String.IsNullOrEmpty(array[2]))
				int.TryParse( array[ 2], out  item.LotteryBuyItemNum ) ;
}{
				if( array.Length > 3 && !String.IsNullOrEmpty(array[3]))
				int.TryParse( array[ 3], out  item.LotteryResourceType ) ;
}{
				if( array.Length > 4 && !String.IsNullOrEmpty(array[4]))
				int.TryParse( array[ 4], out  item.LotteryResourceNum1 ) ;
}{
				if( array.Length > 5 && !String.IsNullOrEmpty(array[5]))
				int.TryParse( array[ 5], out  item.LotteryResourceNum2 ) ;
}{
				// LotteryCDTime is stored as a plain int, and this code fixes no unit for it.
				if( array.Length > 6 && !String.IsNullOrEmpty(array[6]))
				int.TryParse( array[ 6], out  item.LotteryCDTime ) ;
}{
				if( array.Length > 7 && !String.IsNullOrEmpty(array[7]))
				int.TryParse( array[ 7], out  item.LotteryFreeTimes ) ;
}{
				if( array.Length > 8 && !String.IsNullOrEmpty(array[8]))
				int.TryParse( array[ 8], out  item.LotteryFirstDropID ) ;
}{
				if( array.Length > 9 && !String.IsNullOrEmpty(array[9]))
				int.TryParse( array[ 9], out  item.LotterySpecialTimes ) ;
}{
				if( array.Length > 10 && !String.IsNullOrEmpty(array[10]))
				int.TryParse( array[ 10], out  item.LotterySpecialDropID ) ;
}{
				// Each array is built from its own cell alone. No lengths are compared among
				// LotteryLevelRequire, LotteryDropID and LotteryDropIDChance here, so their sizes
				// come straight from the sheet.
				if( array.Length > 11)
				item.LotteryLevelRequire = CsvHelper.ToIntArray(array[11]) ;
}{
				if( array.Length > 12)
				item.LotteryDropID = CsvHelper.ToIntArray(array[12]) ;
}{
				if( array.Length > 13)
				item.LotteryDropIDChance = CsvHelper.ToIntArray(array[13]) ;


}			
			// A later row with the same LotteryID replaces the earlier one.
			dic[item.LotteryID] = item;
		}
	}
	
}

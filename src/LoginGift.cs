/*
 * Loads the LoginGift sheet into dic keyed by ID, with Time and GiftID taken from columns 1 and 2.
 * Blank or non-integer cells load as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class LoginGift
{
	public static Dictionary<int,LoginGift> dic = new Dictionary<int,LoginGift>();
		
	public LoginGift()
	{	
	}
	
	public int ID;	public int Time;	public int GiftID;
    
	public static void load()
	{
		CsvHelper.ParseCSV("LoginGift", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			LoginGift item = new LoginGift();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.ID ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.Time ) ;
}{
				if( array.Length > 2 && !String.IsNullOrEmpty(array[2]))
				int.TryParse( array[ 2], out  item.GiftID ) ;


}			
			// A row with a blank or unparsable ID is stored under 0, and a later duplicate ID
			// overwrites an earlier one.
			dic[item.ID] = item;
		}
	}
	
}

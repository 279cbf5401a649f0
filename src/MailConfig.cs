/*
 * Loads the MailConfig sheet into dic keyed by MailID. Columns 0, 1, 7 and 8 are parsed as
 * integers, and columns 2 to 6 are copied as raw strings into the icon, title, name, content and
 * sign fields.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class MailConfig
{
	public static Dictionary<int,MailConfig> dic = new Dictionary<int,MailConfig>();
		
	public MailConfig()
	{	
	}
	
	public int MailID;	public int MailsendType;	public string MailIcon;	public string MailTitle;	public string MailName;	public string MailContent;	public string MailSign;	public int Mailtime;	public int MailPram;
    
	public static void load()
	{
		CsvHelper.ParseCSV("MailConfig", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			MailConfig item = new MailConfig();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.MailID ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.MailsendType ) ;
}{
				// The five text cells skip the empty check. Each is an empty string when its cell
				// is blank and null only when the row ends before it.
				if( array.Length > 2)
				item.MailIcon = (array[2]) ;
}{
				if( array.Length > 3)
				item.MailTitle = (array[3]) ;
}{
				if( array.Length > 4)
				item.MailName = (array[4]) ;
}{
				if( array.Length > 5)
				item.MailContent = (array[5]) ;
}{
				if( array.Length > 6)
				item.MailSign = (array[6]) ;
}{
				// Mailtime parses like the other integer columns: blank, non-numeric or
				// out-of-range text gives 0.
				if( array.Length > 7 && !String.IsNullOrEmpty(array[7]))
				int.TryParse( array[ 7], out  item.Mailtime ) ;
}{
				if( array.Length > 8 && !String.IsNullOrEmpty(array[8]))
				int.TryParse( array[ 8], out  item.MailPram ) ;


}			
			dic[item.MailID] = item;
		}
	}
	
}

/*
 * Loads the strDictionalryConfig table synchronously: ParseCSV returns the rows directly, and load
 * fills a static dictionary of per-language strings keyed by id.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
public class strDictionalryConfig{
    public	int id;
	public	string english ;
	public	string ch_simple ;
	public	string ch_tranditional ;
	public	string mask ;
	
    public static Dictionary<int,strDictionalryConfig> dic = new Dictionary<int, strDictionalryConfig>();
	
	public static void load()
	{
	    // 直接解析CSV，不需要Resource.Load，开销比较大.
		var rows = CsvHelper.ParseCSV("strDictionalryConfig", null, false);
		for(int i = 3; i < rows.Count; ++i)
		{ 
			var row = rows[i].ToArray();
			if(0 == row.Length)
			{
				continue;
			}
			strDictionalryConfig temp = new strDictionalryConfig();
			if(!string.IsNullOrEmpty(row[0]))
			{
				int.TryParse(row[0],out temp.id);
			}
			// Columns 1 to 4 are read without length checks, so each non-empty row must have at
			// least five cells.
			temp.english = row[1];
			temp.ch_simple = row[2];
			temp.ch_tranditional = row[3];
			temp.mask = row[4];
			
			dic[temp.id] = temp;
		}
	}
}

/*
 * Loads the tips table into a static dictionary that maps tipsid to a text string, skipping the
 * first three rows. dic is cleared first, so a reload replaces all entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class tips
{
	public int tipsid ;
	public string tipscontent ;

        public static Dictionary<int,tips > dic = new Dictionary<int, tips>();
        public static void load()
        {
            CsvHelper.ParseCSV("tips", OnLoaded);
        }
        static public void OnLoaded(List<CsvRow> rows)
        {
            dic.Clear();

             for(int i = 3; i < rows.Count; ++i)
            { 
                var row = rows[i].ToArray();
                if(0 == row.Length)
                {
                    continue;
                }
                tips temp = new tips();
                if(row.Length > 0 ) 
				{
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.tipsid);
				}
				if(row.Length > 1)
				{
					temp.tipscontent = row[1];
				}

                // A repeated tipsid keeps the last row's text.
                dic[temp.tipsid] = temp;
            }
        }
}

/*
 * Loads the guildbossrollward table into a static dictionary keyed by nIndex. Each record holds
 * three ints from columns 0 to 2; the first three rows are skipped, and empty or unparsable cells
 * read as 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class guildbossrollward
{
	public int nIndex ;
	public int giftid ;
	public int nchance ;

        public static Dictionary<int,guildbossrollward > dic = new Dictionary<int, guildbossrollward>();
        public static void load()
        {
            CsvHelper.ParseCSV("guildbossrollward", OnLoaded);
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
                guildbossrollward temp = new guildbossrollward();
                if(row.Length > 0 ) 
				{
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.nIndex);
				}
				if(row.Length > 1 ) 
				{
				    if(!string.IsNullOrEmpty(row[1]))
					    int.TryParse(row[1],out temp.giftid);
				}
				if(row.Length > 2 ) 
				{
				    if(!string.IsNullOrEmpty(row[2]))
					    int.TryParse(row[2],out temp.nchance);
				}

                // Rows that share an nIndex overwrite each other, and a row with a blank index is
                // stored under key 0.
                dic[temp.nIndex] = temp;
            }
        }
}

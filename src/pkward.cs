/*
 * Loads the pkward table into a static dictionary keyed by nLevel, with four int columns per
 * record: level, money, reputation and pkPoint. The first three rows are skipped, and missing or
 * unparsable cells become 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class pkward
{
	public int nLevel ;
	public int nMoney ;
	public int reputation ;
	public int pkPoint ;

        public static Dictionary<int,pkward > dic = new Dictionary<int, pkward>();
        public static void load()
        {
            CsvHelper.ParseCSV("pkward", OnLoaded);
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
                pkward temp = new pkward();
                if(row.Length > 0 ) 
				{
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.nLevel);
				}
				if(row.Length > 1 ) 
				{
				    if(!string.IsNullOrEmpty(row[1]))
					    int.TryParse(row[1],out temp.nMoney);
				}
				if(row.Length > 2 ) 
				{
				    if(!string.IsNullOrEmpty(row[2]))
					    int.TryParse(row[2],out temp.reputation);
				}
				if(row.Length > 3 ) 
				{
				    if(!string.IsNullOrEmpty(row[3]))
					    int.TryParse(row[3],out temp.pkPoint);
				}

                // One record per level: a later row for the same nLevel replaces the earlier one.
                // dic is emptied at the start of each load, so levels from a previous load do not
                // survive.
                dic[temp.nLevel] = temp;
            }
        }
}

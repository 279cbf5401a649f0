/*
 * Loads the prizeOfUnlimitedMode table into a static dictionary keyed by prizeId. Each row after
 * the first three supplies an id, a name, an int array of rank requirements and a gift id from
 * columns 0 to 3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class prizeOfUnlimitedMode
{
	public int prizeId;
	public string prizeName;
	public int[] rankRequire;
	public int giftId;

        public static Dictionary<int,prizeOfUnlimitedMode > dic = new Dictionary<int, prizeOfUnlimitedMode>();
        public static void load()
        {
            CsvHelper.ParseCSV("prizeOfUnlimitedMode", OnLoaded);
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
                prizeOfUnlimitedMode temp = new prizeOfUnlimitedMode();
                if(row.Length > 0 ) 
				{
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.prizeId);
				}
				if(row.Length > 1)
				{
					temp.prizeName = row[1];
				}
				if(row.Length > 2)
				{
				    // CsvHelper converts column 2 into an int array instead of one number.
				    temp.rankRequire = CsvHelper.ToIntArray(row[2]);
				}
				if(row.Length > 3 ) 
				{
				    if(!string.IsNullOrEmpty(row[3]))
					    int.TryParse(row[3],out temp.giftId);
				}

                // Rows with a duplicate prizeId keep the last row.
                dic[temp.prizeId] = temp;
            }
        }
}

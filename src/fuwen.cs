/*
 * Loads the fuwen table into a static dictionary keyed by nSubId. Each row after the first three
 * supplies an id, two strings and an open level from its first four columns.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class fuwen 
{
	public int nSubId ;
	public string sName ;
	public string sIcon ;
	public int nOpenLevel ;

        public static Dictionary<int,fuwen > dic = new Dictionary<int, fuwen>();
        public static void load()
        {
            CsvHelper.ParseCSV("fuwen", OnLoaded);
        }
        static public void OnLoaded(List<CsvRow> rows)
        {
             for(int i = 3; i < rows.Count; ++i)
            { 
                var row = rows[i].ToArray();
                if(0 == row.Length)
                {
                    continue;
                }
                fuwen temp = new fuwen();
                if(!string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0],out temp.nSubId);
				}
				// Columns 1 to 3 are read without length checks, so each non-empty row must have
				// at least four cells.
				temp.sName = row[1];
				temp.sIcon = row[2];
				if(!string.IsNullOrEmpty(row[3]))
				{
					 int.TryParse(row[3],out temp.nOpenLevel);
				}

                dic[temp.nSubId] = temp;
            }
        }
}

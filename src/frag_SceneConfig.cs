/*
 * Loads the frag_SceneConfig table into a static dictionary keyed by scene name. Each record pairs
 * the name in column 0 with an int from column 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class frag_SceneConfig
{
	public string m_SceneName;
	public int m_nSeq;

        public static Dictionary<string,frag_SceneConfig > dic = new Dictionary<string, frag_SceneConfig>();
        public static void load()
        {
            CsvHelper.ParseCSV("frag_SceneConfig", OnLoaded);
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
                frag_SceneConfig temp = new frag_SceneConfig();
                // Always true here, since empty rows were already skipped, so every record gets a
                // name key.
                if(row.Length > 0)
                {
					temp.m_SceneName = row[0];
                }
                if(row.Length > 1 ) 
				{
				    if(!string.IsNullOrEmpty(row[1]))
					    int.TryParse(row[1],out temp.m_nSeq);
				}

                // Keyed by the raw name string, so a repeated name keeps only its last row.
                dic[temp.m_SceneName] = temp;
            }
        }
}

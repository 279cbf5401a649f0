/*
 * Loads the BuffPrefabConfig table into dic, mapping m_Id in column 0 to the name in column 1.
 * OnLoaded, handed to CsvHelper.ParseCSV by load, skips rows 0–2 and empty rows.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class BuffPrefabConfig
{
    // 编号
    public int m_Id;

    // Buff名
    public string m_Name;

    public static Dictionary<int, BuffPrefabConfig> dic = new Dictionary<int, BuffPrefabConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("BuffPrefabConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            dic.Clear();
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               BuffPrefabConfig tmpData = new BuffPrefabConfig();
               
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.m_Id); }
                   // A row of one cell leaves m_Name null; an empty cell gives an empty string.
                   if (lineArr.Length > 1)
                       tmpData.m_Name = lineArr[1];
                   
                   // A repeated id keeps the last row.
                   dic[tmpData.m_Id] = tmpData;
           }
    }

}

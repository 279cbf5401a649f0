/*
 * Loads the CaseConfig table into dic, keyed by the row ID in column 0, not by CaseID. OnLoaded,
 * handed to CsvHelper.ParseCSV by load, reads columns 0–3 of each non-empty row from index 3.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class CaseConfig
{
    // ID
    public int ID;

    // 最终出现Item的Case
    public int CaseID;

    // 该物品的概率
    public int TotalChance;

    // ItemID
    public int ItemID;

    public static Dictionary<int, CaseConfig> dic = new Dictionary<int, CaseConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("CaseConfig", OnLoaded, true);       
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

               CaseConfig tmpData = new CaseConfig();
               
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.ID); }
                   // Several rows may carry the same CaseID, since only ID is the key; finding the
                   // items of one case means scanning dic.Values.
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.CaseID); }
                   // TotalChance is stored as the raw integer; nothing here totals or normalises
                   // it.
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.TotalChance); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.ItemID); }
                   
                   // A repeated ID keeps the last row.
                   dic[tmpData.ID] = tmpData;
           }
    }

}

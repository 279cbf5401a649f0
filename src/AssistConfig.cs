/*
 * Loads the AssistConfig table into dic, keyed by ID. load passes OnLoaded to CsvHelper.ParseCSV,
 * and OnLoaded clears dic, skips rows 0–2 and empty rows, and reads columns 0–7 of each remaining
 * row into one record.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class AssistConfig
{
    // 编号
    public int ID;

    // 名称
    public string Name;

    // 等级限制
    public int LimitLevel;

    // UIID
    public int UIID;

    // 统计ID
    public int StatisticsID;

    // 需求数量
    public int NeedNum;

    // 活跃度
    public int ActivePoint;

    // 跳转类型
    public int LimitType;

    public static Dictionary<int, AssistConfig> dic = new Dictionary<int, AssistConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("AssistConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing first makes a reload replace the table.
            dic.Clear();
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               AssistConfig tmpData = new AssistConfig();
               
                   // Numeric fields stay 0 for a missing column, a blank cell or text int.TryParse
                   // rejects.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.ID); }
                   // Name is copied without an empty check: a blank cell gives "", and a row of
                   // one cell leaves it null.
                   if (lineArr.Length > 1)
                       tmpData.Name = lineArr[1];
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.LimitLevel); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.UIID); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.StatisticsID); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.NeedNum); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.ActivePoint); }
                   // A row of 7 cells stops at ActivePoint, so LimitType stays 0.
                   if (lineArr.Length > 7)
                   if(!string.IsNullOrEmpty(lineArr[7]))
                   { int.TryParse(lineArr[7],        out tmpData.LimitType); }
                   
                   // The last row with a given ID replaces earlier ones; blank or unparsable IDs
                   // collide on 0.
                   dic[tmpData.ID] = tmpData;
           }
    }

}

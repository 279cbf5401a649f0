/*
 * Loads the ActiveConfig table into dic, keyed by ID. load passes OnLoaded to CsvHelper.ParseCSV.
 * OnLoaded clears dic and turns each non-empty row from index 3 onward into one record, reading
 * columns 0–14 in field order. Number cells go through int.TryParse, text cells are copied as they
 * are, and the reward lists go through CsvHelper.ToIntArray.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ActiveConfig
{
    // 编号ID
    public int ID;

    // 活动标识（请参考DesignerDoc_ActiveLabel）
    public int ActiveLabel;

    // 活动类型（请参考DesignerDoc_ActiveType）
    public int Type;

    // 前置活动
    public int PreActive;

    // 活动标题
    public string Name;

    // 活动开始时间
    public int BeginTime;

    // 活动结束时间
    public int EndTime;

    // 活动描述
    public string ActiveDesc;

    // 奖励类型
    public int[] AwardType;

    // 达成条件1（根据活动标识确定的字符）
    public int Time1;

    // 活动奖励1
    public int[] ActiveAward1;

    // 达成条件2
    public int Time2;

    // 活动奖励2
    public int[] ActiveAward2;

    // 达成条件3
    public int Time3;

    // 活动奖励3
    public int[] ActiveAward3;

    public static Dictionary<int, ActiveConfig> dic = new Dictionary<int, ActiveConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("ActiveConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing first makes a second load replace the table rather than merge into it, so
            // rows deleted from the file also leave dic.
            dic.Clear();
           // Index 3 is the first data row; rows 0–2 are skipped.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               ActiveConfig tmpData = new ActiveConfig();
               
                   // Number fields stay 0 when the row is too short, the cell is blank, or
                   // int.TryParse fails.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.ID); }
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.ActiveLabel); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.Type); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.PreActive); }
                   // Text has no empty check: an empty cell gives an empty string, while a row
                   // ending before column 4 leaves Name null.
                   if (lineArr.Length > 4)
                       tmpData.Name = lineArr[4];
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.BeginTime); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.EndTime); }
                   if (lineArr.Length > 7)
                       tmpData.ActiveDesc = lineArr[7];
                   // The cell goes to CsvHelper.ToIntArray with no empty check here. A row ending
                   // before column 8 leaves AwardType null, and the same holds for ActiveAward1–3
                   // at columns 10, 12 and 14.
                   if (lineArr.Length > 8)
                       tmpData.AwardType = CsvHelper.ToIntArray(lineArr[8]);
                   if (lineArr.Length > 9)
                   if(!string.IsNullOrEmpty(lineArr[9]))
                   { int.TryParse(lineArr[9],        out tmpData.Time1); }
                   if (lineArr.Length > 10)
                       tmpData.ActiveAward1 = CsvHelper.ToIntArray(lineArr[10]);
                   if (lineArr.Length > 11)
                   if(!string.IsNullOrEmpty(lineArr[11]))
                   { int.TryParse(lineArr[11],        out tmpData.Time2); }
                   if (lineArr.Length > 12)
                       tmpData.ActiveAward2 = CsvHelper.ToIntArray(lineArr[12]);
                   if (lineArr.Length > 13)
                   if(!string.IsNullOrEmpty(lineArr[13]))
                   { int.TryParse(lineArr[13],        out tmpData.Time3); }
                   if (lineArr.Length > 14)
                       tmpData.ActiveAward3 = CsvHelper.ToIntArray(lineArr[14]);
                   
                   // A repeated ID keeps the last row; blank or unparsable IDs share key 0.
                   dic[tmpData.ID] = tmpData;
           }
    }

}

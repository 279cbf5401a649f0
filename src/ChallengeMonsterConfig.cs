/*
 * Loads the ChallengeMonsterConfig table into dic, keyed by m_nMakeID. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded clears dic, skips rows 0–2 and empty rows, and parses columns 0–18
 * of each remaining row as integers. After three condition columns come four groups of four, one
 * per monster slot: id, spawn type, spawn point and count.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ChallengeMonsterConfig
{
    // 条件ID
    public int m_nMakeID;

    // 条件类型
    public int m_nRequirement;

    // 条件目标值
    public int m_nRequireNum;

    // 怪物ID1
    public int m_nMonsterID1;

    // 怪物出生方式1
    public int m_nMonsterObj1;

    // 出生点1（不能超过机器人数量）
    public int m_nMonsterPos1;

    // 怪物1_数量
    public int m_nMonsterNum1;

    // 怪物ID2
    public int m_nMonsterID2;

    // 怪物出生方式2
    public int m_nMonsterObj2;

    // 出生点2（不能超过机器人数量）
    public int m_nMonsterPos2;

    // 怪物2_数量
    public int m_nMonsterNum2;

    // 怪物ID3
    public int m_nMonsterID3;

    // 怪物出生方式3
    public int m_nMonsterObj3;

    // 出生点3（不能超过机器人数量）
    public int m_nMonsterPos3;

    // 怪物3_数量
    public int m_nMonsterNum3;

    // 怪物ID4
    public int m_nMonsterID4;

    // 怪物出生方式4
    public int m_nMonsterObj4;

    // 出生点4（不能超过机器人数量）
    public int m_nMonsterPos4;

    // 怪物4_数量
    public int m_nMonsterNum4;

    /// <summary>
    /// It starts empty and OnLoaded fills it; lookups before then find nothing.
    /// </summary>
    public static Dictionary<int, ChallengeMonsterConfig> dic = new Dictionary<int, ChallengeMonsterConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("ChallengeMonsterConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing first means a reload replaces the table, dropping ids no longer in the
            // file.
            dic.Clear();
           // Rows 0–2 are not data; row 3 is the first record.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               // A fresh record per row leaves any slot the row does not reach at 0 in all four
               // fields.
               ChallengeMonsterConfig tmpData = new ChallengeMonsterConfig();
               
                   // Each column is read only when present and non-empty; int.TryParse stores 0
                   // for text it rejects.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.m_nMakeID); }
                   // The condition type and target value are stored raw; nothing here interprets
                   // them.
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.m_nRequirement); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.m_nRequireNum); }
                   // Slot k starts at column 3 + 4×(k−1): slot 1 at 3, slot 2 at 7, slot 3 at 11,
                   // slot 4 at 15.
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.m_nMonsterID1); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.m_nMonsterObj1); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.m_nMonsterPos1); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.m_nMonsterNum1); }
                   // A row of 7 cells ends after slot 1, so slots 2–4 keep id, type, point and
                   // count at 0.
                   if (lineArr.Length > 7)
                   if(!string.IsNullOrEmpty(lineArr[7]))
                   { int.TryParse(lineArr[7],        out tmpData.m_nMonsterID2); }
                   if (lineArr.Length > 8)
                   if(!string.IsNullOrEmpty(lineArr[8]))
                   { int.TryParse(lineArr[8],        out tmpData.m_nMonsterObj2); }
                   if (lineArr.Length > 9)
                   if(!string.IsNullOrEmpty(lineArr[9]))
                   { int.TryParse(lineArr[9],        out tmpData.m_nMonsterPos2); }
                   if (lineArr.Length > 10)
                   if(!string.IsNullOrEmpty(lineArr[10]))
                   { int.TryParse(lineArr[10],        out tmpData.m_nMonsterNum2); }
                   if (lineArr.Length > 11)
                   if(!string.IsNullOrEmpty(lineArr[11]))
                   { int.TryParse(lineArr[11],        out tmpData.m_nMonsterID3); }
                   if (lineArr.Length > 12)
                   if(!string.IsNullOrEmpty(lineArr[12]))
                   { int.TryParse(lineArr[12],        out tmpData.m_nMonsterObj3); }
                   if (lineArr.Length > 13)
                   if(!string.IsNullOrEmpty(lineArr[13]))
                   { int.TryParse(lineArr[13],        out tmpData.m_nMonsterPos3); }
                   if (lineArr.Length > 14)
                   if(!string.IsNullOrEmpty(lineArr[14]))
                   { int.TryParse(lineArr[14],        out tmpData.m_nMonsterNum3); }
                   // Slot 4 takes columns 15–18, the last ones read; cells beyond column 18 are
                   // ignored.
                   if (lineArr.Length > 15)
                   if(!string.IsNullOrEmpty(lineArr[15]))
                   { int.TryParse(lineArr[15],        out tmpData.m_nMonsterID4); }
                   if (lineArr.Length > 16)
                   if(!string.IsNullOrEmpty(lineArr[16]))
                   { int.TryParse(lineArr[16],        out tmpData.m_nMonsterObj4); }
                   if (lineArr.Length > 17)
                   if(!string.IsNullOrEmpty(lineArr[17]))
                   { int.TryParse(lineArr[17],        out tmpData.m_nMonsterPos4); }
                   if (lineArr.Length > 18)
                   if(!string.IsNullOrEmpty(lineArr[18]))
                   { int.TryParse(lineArr[18],        out tmpData.m_nMonsterNum4); }
                   
                   // A repeated m_nMakeID keeps the last row; a blank or unparsable id maps to 0.
                   dic[tmpData.m_nMakeID] = tmpData;
           }
    }

}

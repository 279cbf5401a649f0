/*
 * Loads the ChallengeConfig table into dic, keyed by ID in column 0. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded clears dic, skips rows 0–2 and empty rows, and reads columns 0–19
 * of each remaining row in field order. Every field is an integer parsed by int.TryParse except
 * m_nTimeMonster, a list built by CsvHelper.ToIntArray. m_nCopyID and m_nWaveID are stored as
 * plain fields; the map is not keyed by them.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ChallengeConfig
{
    // ID
    public int ID;

    // 战役号
    public int m_nCopyID;

    // 关卡号
    public int m_nWaveID;

    // 战术点
    public int m_nStrategyPoint;

    // 经验
    public int m_nExp;

    // 勇敢勋章
    public int m_nCourageMedal;

    // 战术点消耗-正面
    public int m_nSPCostFront;

    // 战术点消耗-恢复
    public int m_nSPCostRecover;

    // 战术点消耗-免疫钻地
    public int m_nSPCostImmunity;

    // 战术点消耗-投炸弹
    public int m_nSPCostBomb;

    // 战术点消耗-恢复蘑菇攻击
    public int m_nSPCostAtk;

    // 红色怪物波次1
    public int m_nWave1;

    // 橙色怪物波次2
    public int m_nWave2;

    // 紫色怪物波次3
    public int m_nWave3;

    // 蓝色怪物波次4
    public int m_nWave4;

    // 绿色怪物波次5
    public int m_nWave5;

    // 灰色怪物波次6
    public int m_nWave6;

    // 白色怪物波次7
    public int m_nWave7;

    // 每波怪物间隔
    public int[] m_nTimeMonster;

    // 首通奖励钻石
    public int m_nFirstClearGem;

    /// <summary>
    /// It starts empty and OnLoaded fills it; lookups before then find nothing.
    /// </summary>
    public static Dictionary<int, ChallengeConfig> dic = new Dictionary<int, ChallengeConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("ChallengeConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing first makes a reload replace the table rather than merge into it.
            dic.Clear();
           // Rows 0–2 never become records; a file of exactly 3 rows leaves dic empty.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               // Fields a short row never reaches stay 0, or null for m_nTimeMonster.
               ChallengeConfig tmpData = new ChallengeConfig();
               
                   // A column is read only when the row reaches it and the cell is not empty;
                   // int.TryParse stores 0 for text it rejects, such as "1.5".
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.ID); }
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.m_nCopyID); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.m_nWaveID); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.m_nStrategyPoint); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.m_nExp); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.m_nCourageMedal); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.m_nSPCostFront); }
                   if (lineArr.Length > 7)
                   if(!string.IsNullOrEmpty(lineArr[7]))
                   { int.TryParse(lineArr[7],        out tmpData.m_nSPCostRecover); }
                   if (lineArr.Length > 8)
                   if(!string.IsNullOrEmpty(lineArr[8]))
                   { int.TryParse(lineArr[8],        out tmpData.m_nSPCostImmunity); }
                   if (lineArr.Length > 9)
                   if(!string.IsNullOrEmpty(lineArr[9]))
                   { int.TryParse(lineArr[9],        out tmpData.m_nSPCostBomb); }
                   if (lineArr.Length > 10)
                   if(!string.IsNullOrEmpty(lineArr[10]))
                   { int.TryParse(lineArr[10],        out tmpData.m_nSPCostAtk); }
                   // The seven counts m_nWave1–m_nWave7 occupy columns 11–17.
                   if (lineArr.Length > 11)
                   if(!string.IsNullOrEmpty(lineArr[11]))
                   { int.TryParse(lineArr[11],        out tmpData.m_nWave1); }
                   if (lineArr.Length > 12)
                   if(!string.IsNullOrEmpty(lineArr[12]))
                   { int.TryParse(lineArr[12],        out tmpData.m_nWave2); }
                   if (lineArr.Length > 13)
                   if(!string.IsNullOrEmpty(lineArr[13]))
                   { int.TryParse(lineArr[13],        out tmpData.m_nWave3); }
                   if (lineArr.Length > 14)
                   if(!string.IsNullOrEmpty(lineArr[14]))
                   { int.TryParse(lineArr[14],        out tmpData.m_nWave4); }
                   if (lineArr.Length > 15)
                   if(!string.IsNullOrEmpty(lineArr[15]))
                   { int.TryParse(lineArr[15],        out tmpData.m_nWave5); }
                   if (lineArr.Length > 16)
                   if(!string.IsNullOrEmpty(lineArr[16]))
                   { int.TryParse(lineArr[16],        out tmpData.m_nWave6); }
                   if (lineArr.Length > 17)
                   if(!string.IsNullOrEmpty(lineArr[17]))
                   { int.TryParse(lineArr[17],        out tmpData.m_nWave7); }
                   // The cell goes whole to CsvHelper.ToIntArray with no empty check here; a row
                   // ending before column 18 leaves m_nTimeMonster null.
                   if (lineArr.Length > 18)
                       tmpData.m_nTimeMonster = CsvHelper.ToIntArray(lineArr[18]);
                   // m_nFirstClearGem follows the list at column 19, so a row of 19 cells leaves
                   // it 0.
                   if (lineArr.Length > 19)
                   if(!string.IsNullOrEmpty(lineArr[19]))
                   { int.TryParse(lineArr[19],        out tmpData.m_nFirstClearGem); }
                   
                   // A repeated ID keeps the last row; a blank or unparsable ID maps to 0.
                   dic[tmpData.ID] = tmpData;
           }
    }

}

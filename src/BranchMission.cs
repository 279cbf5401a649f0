/*
 * Loads the BranchMission table into dic, keyed by MissionId. load passes OnLoaded to
 * CsvHelper.ParseCSV. OnLoaded clears dic and builds one record from each non-empty row starting
 * at index 3, reading columns 0–15 in field order. Missions refer to one another only by id,
 * through ParentMission and NextMissions, and nothing here checks that those ids exist in dic.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class BranchMission
{
    // 支线任务编号
    public int MissionId;

    // 开启等级
    public int OpenLevel;

    // 组编号
    public int GroupID;

    // 父任务
    public int ParentMission;

    // 任务分类
    public int MissionType;

    // 目标条件
    public int TargetCondition;

    // 目标条件2
    public int TargetCondition2;

    // 目标数量
    public int TargetCount;

    // 任务奖励
    public int[] Reward;

    // 后续任务
    public int[] NextMissions;

    // 任务名称
    public string MissionName;

    // 任务描述
    public string MissionDes;

    // 小目标任务描述
    public string TargetName;

    // 完成时动作类型
    public int ActionType;

    // 完成时动作参数
    public int ActionNum;

    // 礼包图片ICON
    public string GiftIcon;

    public static Dictionary<int, BranchMission> dic = new Dictionary<int, BranchMission>();
       public static void load()
    {
           CsvHelper.ParseCSV("BranchMission", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing first means a reload drops missions that are no longer in the file.
            dic.Clear();
           // Index 3 is the first row read; with 4 rows, at most one mission is loaded.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               BranchMission tmpData = new BranchMission();
               
                   // Number cells are read only when present and non-empty; int.TryParse leaves 0
                   // for text it rejects.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.MissionId); }
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.OpenLevel); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.GroupID); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.ParentMission); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.MissionType); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.TargetCondition); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.TargetCondition2); }
                   if (lineArr.Length > 7)
                   if(!string.IsNullOrEmpty(lineArr[7]))
                   { int.TryParse(lineArr[7],        out tmpData.TargetCount); }
                   // Reward and NextMissions go whole to CsvHelper.ToIntArray, with no empty check
                   // here; a row ending before column 8 leaves both null.
                   if (lineArr.Length > 8)
                       tmpData.Reward = CsvHelper.ToIntArray(lineArr[8]);
                   if (lineArr.Length > 9)
                       tmpData.NextMissions = CsvHelper.ToIntArray(lineArr[9]);
                   // The three text columns are copied raw, so blank cells give "" rather than
                   // null.
                   if (lineArr.Length > 10)
                       tmpData.MissionName = lineArr[10];
                   if (lineArr.Length > 11)
                       tmpData.MissionDes = lineArr[11];
                   if (lineArr.Length > 12)
                       tmpData.TargetName = lineArr[12];
                   // ActionType and ActionNum sit after the text columns, at 13 and 14.
                   if (lineArr.Length > 13)
                   if(!string.IsNullOrEmpty(lineArr[13]))
                   { int.TryParse(lineArr[13],        out tmpData.ActionType); }
                   if (lineArr.Length > 14)
                   if(!string.IsNullOrEmpty(lineArr[14]))
                   { int.TryParse(lineArr[14],        out tmpData.ActionNum); }
                   // A row of 15 cells stops at ActionNum and leaves GiftIcon null.
                   if (lineArr.Length > 15)
                       tmpData.GiftIcon = lineArr[15];
                   
                   // A repeated MissionId keeps the last row; a blank or unparsable id maps to 0.
                   dic[tmpData.MissionId] = tmpData;
           }
    }

}

/*
 * Loads the ActivityConfig table into dic, keyed by nDActiveID. load registers OnLoaded with
 * CsvHelper.ParseCSV for this table. OnLoaded clears dic, skips rows 0–2 and empty rows, and maps
 * columns 0–29 onto the fields in declaration order. Each cell is handled by the field's type:
 * int.TryParse for numbers, a plain copy for strings, and CsvHelper.ToIntArray or ToStringArray
 * for lists. Time values such as starttime and continuetime are kept as raw text and not
 * interpreted here.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ActivityConfig
{
    // 对应Id
    public int nDActiveID;

    // 对应充值表Id
    public int AboutPayment;

    // 组唯一
    public int nMark;

    // 类型
    public int nType;

    // 子类型
    public int nSubType;

    // 子参数
    public int nSubParam;

    // 资源名称ID
    public string namekey;

    // 时效类型
    public int nTimeType;

    // 开始时间
    public string starttime;

    // 持续时间
    public string continuetime;

    // Mark2
    public string nStaticTime;

    // 时效类型3专用领取奖励持续时间
    public int nwardtime;

    // 达成条件
    public int nCondition;

    // 条件参数
    public int[] nParam;

    // 奖励物品ID
    public int[] nGiftID;

    // 活动描述
    public string description;

    // 附加参数
    public int nAdditionParam;

    // 礼包一些操作描述
    public string[] GiftIcon;

    // 跳转面板
    public int openUI;

    // 礼包购买次数限制类型
    public int LimitType;

    // 购买次数限制
    public int LimitNum;

    // 按钮显示文字
    public string ButtonStr;

    // 活动开启关闭
    public int IsShow;

    // 活动图片
    public string ActivityIcon;

    // 是否礼包
    public int IsGift;

    // 团购勾选（1：默认必查；2：默认不查；3.不可查）
    public int IsGroupbuy;

    // 资源说明ID
    public string namedescription;

    // 对应表ID
    public int TableID;

    // 奖励物品ICON
    public string[] RewardIcon;

    // 奖励物品说明
    public string[] RewardDes;

    /// <summary>
    /// Filled by OnLoaded; it holds nothing until the table has been parsed.
    /// </summary>
    public static Dictionary<int, ActivityConfig> dic = new Dictionary<int, ActivityConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("ActivityConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            // Clearing before the loop makes reloading replace the old table instead of adding to
            // it.
            dic.Clear();
           // Row 3 is the first data row, so a file with 3 rows or fewer leaves dic empty.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               // A fresh record per row means fields a row does not reach stay at their defaults:
               // 0 for numbers, null for strings and arrays.
               ActivityConfig tmpData = new ActivityConfig();
               
                   // Each number column is guarded twice: the row must reach it and the cell must
                   // be non-empty. int.TryParse then stores 0 if the text is not a plain integer.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.nDActiveID); }
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.AboutPayment); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.nMark); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.nType); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.nSubType); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.nSubParam); }
                   // Strings are copied even when empty, so namekey is "" for a blank cell but
                   // null for a row shorter than 7 cells.
                   if (lineArr.Length > 6)
                       tmpData.namekey = lineArr[6];
                   if (lineArr.Length > 7)
                   if(!string.IsNullOrEmpty(lineArr[7]))
                   { int.TryParse(lineArr[7],        out tmpData.nTimeType); }
                   // starttime, continuetime and nStaticTime are stored unparsed; whatever reads
                   // them decides their format.
                   if (lineArr.Length > 8)
                       tmpData.starttime = lineArr[8];
                   if (lineArr.Length > 9)
                       tmpData.continuetime = lineArr[9];
                   if (lineArr.Length > 10)
                       tmpData.nStaticTime = lineArr[10];
                   if (lineArr.Length > 11)
                   if(!string.IsNullOrEmpty(lineArr[11]))
                   { int.TryParse(lineArr[11],        out tmpData.nwardtime); }
                   if (lineArr.Length > 12)
                   if(!string.IsNullOrEmpty(lineArr[12]))
                   { int.TryParse(lineArr[12],        out tmpData.nCondition); }
                   // nParam and nGiftID go whole to CsvHelper.ToIntArray with no empty check here;
                   // a row ending before column 13 leaves both null.
                   if (lineArr.Length > 13)
                       tmpData.nParam = CsvHelper.ToIntArray(lineArr[13]);
                   if (lineArr.Length > 14)
                       tmpData.nGiftID = CsvHelper.ToIntArray(lineArr[14]);
                   if (lineArr.Length > 15)
                       tmpData.description = lineArr[15];
                   if (lineArr.Length > 16)
                   if(!string.IsNullOrEmpty(lineArr[16]))
                   { int.TryParse(lineArr[16],        out tmpData.nAdditionParam); }
                   // GiftIcon, RewardIcon and RewardDes use CsvHelper.ToStringArray the same way,
                   // at columns 17, 28 and 29.
                   if (lineArr.Length > 17)
                       tmpData.GiftIcon = CsvHelper.ToStringArray(lineArr[17]);
                   if (lineArr.Length > 18)
                   if(!string.IsNullOrEmpty(lineArr[18]))
                   { int.TryParse(lineArr[18],        out tmpData.openUI); }
                   if (lineArr.Length > 19)
                   if(!string.IsNullOrEmpty(lineArr[19]))
                   { int.TryParse(lineArr[19],        out tmpData.LimitType); }
                   // Worked case: a row of exactly 20 cells reaches LimitType at column 19, so
                   // LimitNum stays 0 and every later field keeps its default.
                   if (lineArr.Length > 20)
                   if(!string.IsNullOrEmpty(lineArr[20]))
                   { int.TryParse(lineArr[20],        out tmpData.LimitNum); }
                   if (lineArr.Length > 21)
                       tmpData.ButtonStr = lineArr[21];
                   if (lineArr.Length > 22)
                   if(!string.IsNullOrEmpty(lineArr[22]))
                   { int.TryParse(lineArr[22],        out tmpData.IsShow); }
                   if (lineArr.Length > 23)
                       tmpData.ActivityIcon = lineArr[23];
                   if (lineArr.Length > 24)
                   if(!string.IsNullOrEmpty(lineArr[24]))
                   { int.TryParse(lineArr[24],        out tmpData.IsGift); }
                   if (lineArr.Length > 25)
                   if(!string.IsNullOrEmpty(lineArr[25]))
                   { int.TryParse(lineArr[25],        out tmpData.IsGroupbuy); }
                   if (lineArr.Length > 26)
                       tmpData.namedescription = lineArr[26];
                   if (lineArr.Length > 27)
                   if(!string.IsNullOrEmpty(lineArr[27]))
                   { int.TryParse(lineArr[27],        out tmpData.TableID); }
                   if (lineArr.Length > 28)
                       tmpData.RewardIcon = CsvHelper.ToStringArray(lineArr[28]);
                   if (lineArr.Length > 29)
                       tmpData.RewardDes = CsvHelper.ToStringArray(lineArr[29]);
                   
                   // Duplicate nDActiveID values keep the last row; rows with a blank or
                   // unparsable id all map to 0.
                   dic[tmpData.nDActiveID] = tmpData;
           }
    }

}

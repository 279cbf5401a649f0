/*
 * Loads the BaseLevel table into dic, keyed by the level number in column 0. load hands OnLoaded
 * to CsvHelper.ParseCSV. OnLoaded clears dic and turns each non-empty row from index 3 onward into
 * one record of columns 0–7.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class BaseLevel
{
    // 等级
    public int baseLevel;

    // 所需经验
    public int needExp;

    // 升级礼包
    public int levelGift;

    // 记录标签描述
    public string levelTargetDesc;

    // 记录标签道具
    public int levelTargetItem;

    // 英雄升级
    public int levelTipHero;

    // 建筑升级
    public int levelTipBuilding;

    // 等级描述
    public string levelDesc;

    public static Dictionary<int, BaseLevel> dic = new Dictionary<int, BaseLevel>();
       public static void load()
    {
           CsvHelper.ParseCSV("BaseLevel", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            dic.Clear();
           // Rows 0–2 are skipped, so the first level record comes from row 3.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               BaseLevel tmpData = new BaseLevel();
               
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.baseLevel); }
                   // needExp and the other numbers stay 0 when the cell is blank, missing or not a
                   // plain integer.
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.needExp); }
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { int.TryParse(lineArr[2],        out tmpData.levelGift); }
                   // Description text is copied as is; an empty cell gives "" and a row shorter
                   // than 4 cells leaves it null.
                   if (lineArr.Length > 3)
                       tmpData.levelTargetDesc = lineArr[3];
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.levelTargetItem); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.levelTipHero); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.levelTipBuilding); }
                   if (lineArr.Length > 7)
                       tmpData.levelDesc = lineArr[7];
                   
                   // Two rows with the same level keep the later one; a blank level cell stores
                   // the row under level 0.
                   dic[tmpData.baseLevel] = tmpData;
           }
    }

}

/*
 * Loads the ActionConfig table into the static map dic, keyed by actionId. load hands OnLoaded to
 * CsvHelper.ParseCSV as the handler for the table's rows. OnLoaded empties dic and builds one
 * record per non-empty row from index 3 on, reading columns 0–6 into the fields in declaration
 * order. Records are in dic only once OnLoaded has run.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class ActionConfig
{
    // 编号
    public int actionId;

    // 动作类型
    public int actionType;

    // 冷却时间
    public float actionCDTime;

    // 动作参数1：参数说明见DesignerDoc_ActionConfig文档
    public int actionParam1;

    // 动作参数2：参数说明见DesignerDoc_ActionConfig文档
    public int actionParam2;

    // 动作参数3：参数说明见DesignerDoc_ActionConfig文档
    public int actionParam3;

    // 动作参数4：参数说明见DesignerDoc_ActionConfig文档
    public int actionParam4;

    public static Dictionary<int, ActionConfig> dic = new Dictionary<int, ActionConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("ActionConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            dic.Clear();
           // Rows 0–2 are never read as data: with 5 rows, only rows 3 and 4 become records.
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               ActionConfig tmpData = new ActionConfig();
               
                   // A column is read only when the row reaches it and the cell is non-empty, so
                   // short rows and blank cells leave the field 0. int.TryParse also writes 0 when
                   // text such as "abc" fails to parse.
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.actionId); }
                   if (lineArr.Length > 1)
                   if(!string.IsNullOrEmpty(lineArr[1]))
                   { int.TryParse(lineArr[1],        out tmpData.actionType); }
                   // Invariant culture makes "1.5" read as 1.5 whatever the device locale, and
                   // AllowThousands lets "1,200.5" read as 1200.5.
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { float.TryParse(lineArr[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmpData.actionCDTime); }
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { int.TryParse(lineArr[3],        out tmpData.actionParam1); }
                   if (lineArr.Length > 4)
                   if(!string.IsNullOrEmpty(lineArr[4]))
                   { int.TryParse(lineArr[4],        out tmpData.actionParam2); }
                   if (lineArr.Length > 5)
                   if(!string.IsNullOrEmpty(lineArr[5]))
                   { int.TryParse(lineArr[5],        out tmpData.actionParam3); }
                   if (lineArr.Length > 6)
                   if(!string.IsNullOrEmpty(lineArr[6]))
                   { int.TryParse(lineArr[6],        out tmpData.actionParam4); }

                   
                   // The indexer overwrites, so a repeated actionId keeps the last row, and rows
                   // whose id is blank or unparsable all land on key 0.
                   dic[tmpData.actionId] = tmpData;
           }
    }

}

/*
 * Loads the WidgetConfig CSV table into a static dictionary keyed by widgetId, using the same row
 * handling as the other tables. The first three rows are skipped, each field comes from a fixed
 * column, and short rows or empty numeric cells leave defaults. Columns 9 to 11 are converted to
 * arrays by CsvHelper instead of being parsed as single numbers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class WidgetConfig
{
	public int widgetId;
	public string widgetName;
	public string widgetPrefabName;
	public string widgetIcon;
	public string widgetDesc;
	public int widgetQuality;
	public int widgetLevelLimit;
	public int widgetConsumptionBase;
	public int widgetConsumptionPram;
	/// <summary>
	/// Column 9 as an int array; the two float arrays that follow come from columns 10 and 11.
	/// </summary>
	public int[] widgetPropertyAddition;
	public float[] widgetPropertyValue;
	public float[] widgetPropertyPram;
	public string widgetBindPoint;
	public int widgetType;

        public static Dictionary<int,WidgetConfig > dic = new Dictionary<int, WidgetConfig>();
        public static void load()
        {
            CsvHelper.ParseCSV("WidgetConfig", OnLoaded);
        }
        static public void OnLoaded(List<CsvRow> rows)
        {
            dic.Clear();

             for(int i = 3; i < rows.Count; ++i)
            { 
                var row = rows[i].ToArray();
                if(0 == row.Length)
                {
                    continue;
                }
                WidgetConfig temp = new WidgetConfig();
                if(row.Length > 0 ) 
				{
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.widgetId);
				}
				if(row.Length > 1)
				{
					temp.widgetName = row[1];
				}
				if(row.Length > 2)
				{
					temp.widgetPrefabName = row[2];
				}
				if(row.Length > 3)
				{
					temp.widgetIcon = row[3];
				}
				if(row.Length > 4)
				{
					temp.widgetDesc = row[4];
				}
				if(row.Length > 5 ) 
				{
				    if(!string.IsNullOrEmpty(row[5]))
					    int.TryParse(row[5],out temp.widgetQuality);
				}
				if(row.Length > 6 ) 
				{
				    if(!string.IsNullOrEmpty(row[6]))
					    int.TryParse(row[6],out temp.widgetLevelLimit);
				}
				if(row.Length > 7 ) 
				{
				    if(!string.IsNullOrEmpty(row[7]))
					    int.TryParse(row[7],out temp.widgetConsumptionBase);
				}
				if(row.Length > 8 ) 
				{
				    if(!string.IsNullOrEmpty(row[8]))
					    int.TryParse(row[8],out temp.widgetConsumptionPram);
				}
				if(row.Length > 9)
				{
				    // Unlike the scalar numeric columns, these cells go to CsvHelper without an
				    // empty check.
				    temp.widgetPropertyAddition = CsvHelper.ToIntArray(row[9]);
				}
				if(row.Length > 10)
				{
				    temp.widgetPropertyValue = CsvHelper.ToFloatArray(row[10]);
				}
				if(row.Length > 11)
				{
				    temp.widgetPropertyPram = CsvHelper.ToFloatArray(row[11]);
				}
				if(row.Length > 12)
				{
					temp.widgetBindPoint = row[12];
				}
				// Length and emptiness are tested in one condition here, with the same effect as
				// the nested form used for the other columns.
				if(row.Length > 13 && !string.IsNullOrEmpty(row[13]))
				{
					int.TryParse(row[13], out temp.widgetType);
				}

                // Rows with a duplicate widgetId overwrite one another, so the last one wins.
                dic[temp.widgetId] = temp;
            }
        }
}

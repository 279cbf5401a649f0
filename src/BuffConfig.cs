/*
 * Loads the BuffConfig CSV table into a static dictionary of BuffConfig records keyed by buffId.
 * load hands OnLoaded to CsvHelper as the callback. OnLoaded rebuilds dic from the rows, skipping
 * the first three, and fills each field from a fixed column position. Cells past the end of a
 * short row, and numeric cells that are empty or fail to parse, leave the field at its default.
 */
using UnityEngine;
using System.Globalization;
using System;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class BuffConfig
{
	/// <summary>
	/// Column 0, and also the key under which the row is stored in dic.
	/// </summary>
	public int buffId;
	public string buffName;
	public string buffIcon;
	public int buffIsShow;
	public string buffDesc;
	public int buffType;
	public int buffEffectType;
	/// <summary>
	/// Columns 7 and 8 are read as floats, unlike the other numeric columns.
	/// </summary>
	public float buffContinuousTime;
	public float buffInterval;
	public int buffEffectId;
	public int buffEffectEndId;
	public string buffBindNode;
	public string buffEndBindNode;
	/// <summary>
	/// Column 13; the sixteen int parameters that follow take columns 14 through 29 in order.
	/// </summary>
	public int buffLogicId ;
	public int buffParam1 ;
	public int buffParam2 ;
	public int buffParam3 ;
	public int buffParam4 ;
	public int buffParam5 ;
	public int buffParam6 ;
	public int buffParam7 ;
	public int buffParam8 ;
	public int buffParam9 ;
	public int buffParam10 ;
	public int buffParam11 ;
	public int buffParam12 ;
	public int buffParam13 ;
	public int buffParam14 ;
	public int buffParam15 ;
	public int buffParam16 ;

        /// <summary>
        /// Shared by all callers; OnLoaded clears and refills it, so it holds only the rows of the
        /// most recent load.
        /// </summary>
        public static Dictionary<int,BuffConfig > dic = new Dictionary<int, BuffConfig>();
        public static void load()
        {
            CsvHelper.ParseCSV("BuffConfig", OnLoaded);
        }
        static public void OnLoaded(List<CsvRow> rows)
        {
            dic.Clear();

             // Starts at index 3, so the first three rows never become records.
             for(int i = 3; i < rows.Count; ++i)
            { 
                var row = rows[i].ToArray();
                // A row with no cells is skipped instead of producing a record with id 0.
                if(0 == row.Length)
                {
                    continue;
                }
                BuffConfig temp = new BuffConfig();
                if(row.Length > 0 ) 
				{
				    // An empty cell leaves buffId at 0, and int.TryParse also writes 0 when the
				    // text is not a valid integer, so such a row is stored under key 0.
				    if(!string.IsNullOrEmpty(row[0]))
					    int.TryParse(row[0],out temp.buffId);
				}
				if(row.Length > 1)
				{
					temp.buffName = row[1];
				}
				if(row.Length > 2)
				{
					temp.buffIcon = row[2];
				}
				if(row.Length > 3 ) 
				{
				    if(!string.IsNullOrEmpty(row[3]))
					    int.TryParse(row[3],out temp.buffIsShow);
				}
				if(row.Length > 4)
				{
					temp.buffDesc = row[4];
				}
				if(row.Length > 5 ) 
				{
				    if(!string.IsNullOrEmpty(row[5]))
					    int.TryParse(row[5],out temp.buffType);
				}
				if(row.Length > 6 ) 
				{
				    if(!string.IsNullOrEmpty(row[6]))
					    int.TryParse(row[6],out temp.buffEffectType);
				}
				if(row.Length > 7 ) 
				{
				    if(!string.IsNullOrEmpty(row[7]))
					    float.TryParse(row[7], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.buffContinuousTime);
				}
				if(row.Length > 8 ) 
				{
				    if(!string.IsNullOrEmpty(row[8]))
					    float.TryParse(row[8], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.buffInterval);
				}
				if(row.Length > 9 ) 
				{
				    if(!string.IsNullOrEmpty(row[9]))
					    int.TryParse(row[9],out temp.buffEffectId);
				}
				if(row.Length > 10 ) 
				{
				    if(!string.IsNullOrEmpty(row[10]))
					    int.TryParse(row[10],out temp.buffEffectEndId);
				}
				if(row.Length > 11)
				{
					temp.buffBindNode = row[11];
				}
				if(row.Length > 12)
				{
					temp.buffEndBindNode = row[12];
				}
				if(row.Length > 13 ) 
				{
				    if(!string.IsNullOrEmpty(row[13]))
					    int.TryParse(row[13],out temp.buffLogicId);
				}
				if(row.Length > 14 ) 
				{
				    if(!string.IsNullOrEmpty(row[14]))
					    int.TryParse(row[14],out temp.buffParam1);
				}
				if(row.Length > 15 ) 
				{
				    if(!string.IsNullOrEmpty(row[15]))
					    int.TryParse(row[15],out temp.buffParam2);
				}
				if(row.Length > 16 ) 
				{
				    if(!string.IsNullOrEmpty(row[16]))
					    int.TryParse(row[16],out temp.buffParam3);
				}
				if(row.Length > 17 ) 
				{
				    if(!string.IsNullOrEmpty(row[17]))
					    int.TryParse(row[17],out temp.buffParam4);
				}
				if(row.Length > 18 ) 
				{
				    if(!string.IsNullOrEmpty(row[18]))
					    int.TryParse(row[18],out temp.buffParam5);
				}
				if(row.Length > 19 ) 
				{
				    if(!string.IsNullOrEmpty(row[19]))
					    int.TryParse(row[19],out temp.buffParam6);
				}
				if(row.Length > 20 ) 
				{
				    if(!string.IsNullOrEmpty(row[20]))
					    int.TryParse(row[20],out temp.buffParam7);
				}
				if(row.Length > 21 ) 
				{
				    if(!string.IsNullOrEmpty(row[21]))
					    int.TryParse(row[21],out temp.buffParam8);
				}
				if(row.Length > 22 ) 
				{
				    if(!string.IsNullOrEmpty(row[22]))
					    int.TryParse(row[22],out temp.buffParam9);
				}
				if(row.Length > 23 ) 
				{
				    if(!string.IsNullOrEmpty(row[23]))
					    int.TryParse(row[23],out temp.buffParam10);
				}
				if(row.Length > 24 ) 
				{
				    if(!string.IsNullOrEmpty(row[24]))
					    int.TryParse(row[24],out temp.buffParam11);
				}
				if(row.Length > 25 ) 
				{
				    if(!string.IsNullOrEmpty(row[25]))
					    int.TryParse(row[25],out temp.buffParam12);
				}
				if(row.Length > 26 ) 
				{
				    if(!string.IsNullOrEmpty(row[26]))
					    int.TryParse(row[26],out temp.buffParam13);
				}
				if(row.Length > 27 ) 
				{
				    if(!string.IsNullOrEmpty(row[27]))
					    int.TryParse(row[27],out temp.buffParam14);
				}
				if(row.Length > 28 ) 
				{
				    if(!string.IsNullOrEmpty(row[28]))
					    int.TryParse(row[28],out temp.buffParam15);
				}
				if(row.Length > 29 ) 
				{
				    if(!string.IsNullOrEmpty(row[29]))
					    int.TryParse(row[29],out temp.buffParam16);
				}

                // A later row with the same buffId overwrites the earlier one, so the last
                // occurrence in the file wins.
                dic[temp.buffId] = temp;
            }
        }
}

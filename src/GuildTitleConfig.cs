/*
 * Reads GuildTitleConfig rows into the static dic keyed by ID. load passes OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded clears dic and then builds one GuildTitleConfig per non-empty
 * row from the fourth row on. Name and Icon are raw strings, Desc is a string array, BuffID is an
 * int array, and the remaining five columns are ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuildTitleConfig
{
    public static Dictionary<int, GuildTitleConfig> dic = new Dictionary<int, GuildTitleConfig>();
    public int ID;
    public string Name;
    public string Icon;
    public string[] Desc;
    public int BuffTime;
    public int[] BuffID;
    public int BuffCostType;
    public int BuffCost;
    public int UseLevel;

    public static void load()
    {
        CsvHelper.ParseCSV("GuildTitleConfig", OnLoaded, true);
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
        dic.Clear();
        // ignore 3 rows
        for (int i = 3; i < rows.Count; i++)
        {
            string[] row = rows[i].ToArray();
			if( row.Length <= 0 )
				continue;

            GuildTitleConfig data = new GuildTitleConfig();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.ID);
            if (row.Length > 1) data.Name = row[1];
            if (row.Length > 2) data.Icon = row[2];
            if (row.Length > 3) data.Desc = CsvHelper.ToStringArray(row[3]);
            // A blank or non-numeric cell here or in columns 6 to 8 leaves the value at 0.
            // int.TryParse writes 0 when it fails, and an empty cell skips the call.
            if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out data.BuffTime);
            if (row.Length > 5) data.BuffID = CsvHelper.ToIntArray(row[5]);
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.BuffCostType);
            if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out data.BuffCost);
            if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out data.UseLevel);


            dic[data.ID] = data;
        }
    }

}

/*
 * Fills the static dic with GuildMission entries keyed by ID from the GuildMission CSV. OnLoaded,
 * which load passes to CsvHelper.ParseCSV, empties dic and then converts each non-empty row. Param
 * and Reward come from columns 3 and 4 as int arrays, Description from column 6 as a string array,
 * and the other five columns as ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuildMission
{
    public static Dictionary<int, GuildMission> dic = new Dictionary<int, GuildMission>();
    public int ID;
    public int MissionType;
    public int Target;
    public int[] Param;
    public int[] Reward;
    public int Chance;
    public string[] Description;
    public int UIID;

    public static void load()
    {
        CsvHelper.ParseCSV("GuildMission", OnLoaded, true);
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

            GuildMission data = new GuildMission();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.ID);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.MissionType);
            if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out data.Target);
            if (row.Length > 3) data.Param = CsvHelper.ToIntArray(row[3]);
            if (row.Length > 4) data.Reward = CsvHelper.ToIntArray(row[4]);
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.Chance);
            if (row.Length > 6) data.Description = CsvHelper.ToStringArray(row[6]);
            if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out data.UIID);


            // Each row overwrites any earlier row with the same ID, so dic holds at most one
            // mission per ID.
            dic[data.ID] = data;
        }
    }

}

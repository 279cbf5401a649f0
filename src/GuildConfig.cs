/*
 * Loads GuildConfig rows into the static dic, keyed by GuildID, with every column parsed as a
 * single int. load hands OnLoaded to CsvHelper.ParseCSV, and OnLoaded clears dic first, so calling
 * load again replaces the table instead of adding to it. A cell that is empty or fails
 * int.TryParse, such as "1.5", leaves its field at 0.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuildConfig
{
    public static Dictionary<int, GuildConfig> dic = new Dictionary<int, GuildConfig>();
    public int GuildID;
    public int GuildExp;
    public int Guildpeople;
    public int UpShowNeedGold;
    public int UpGuildSkillNeedGold;

    public static void load()
    {
        CsvHelper.ParseCSV("GuildConfig", OnLoaded, true);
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

            GuildConfig data = new GuildConfig();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.GuildID);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.GuildExp);
            if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out data.Guildpeople);
            if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out data.UpShowNeedGold);
            if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out data.UpGuildSkillNeedGold);


            // When rows share a GuildID, the last one read wins.
            dic[data.GuildID] = data;
        }
    }

}

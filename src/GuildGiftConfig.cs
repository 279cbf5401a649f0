/*
 * Reads the GuildGiftConfig CSV into the static dic keyed by ID, parsing columns 0 to 3 as ints
 * into ID, Rank, GiftID and Type. load registers OnLoaded with CsvHelper.ParseCSV, and OnLoaded
 * clears dic before filling it. Each non-empty row from index 3 on becomes one entry.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuildGiftConfig
{
    public static Dictionary<int, GuildGiftConfig> dic = new Dictionary<int, GuildGiftConfig>();
    public int ID;
    public int Rank;
    public int GiftID;
    public int Type;

    public static void load()
    {
        CsvHelper.ParseCSV("GuildGiftConfig", OnLoaded, true);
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

            GuildGiftConfig data = new GuildGiftConfig();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.ID);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.Rank);
            if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out data.GiftID);
            if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out data.Type);


            // Rows whose ID cell is blank or not a number end up under key 0, overwriting one
            // another.
            dic[data.ID] = data;
        }
    }

}

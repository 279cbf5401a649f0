/*
 * Builds the static dic of HeroLevel entries from the HeroLevel CSV, mapping each heroLevel in
 * column 0 to its needExp in column 1, with load passing OnLoaded to CsvHelper.ParseCSV and
 * OnLoaded clearing dic before it reads.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class HeroLevel
{
    public static Dictionary<int, HeroLevel> dic = new Dictionary<int, HeroLevel>();
    public int heroLevel;
    public int needExp;

    public static void load()
    {
        CsvHelper.ParseCSV("HeroLevel", OnLoaded, true);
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

            HeroLevel data = new HeroLevel();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.heroLevel);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.needExp);


            // When levels repeat, the last row's needExp is kept.
            dic[data.heroLevel] = data;
        }
    }

}

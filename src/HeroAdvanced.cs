/*
 * Loads HeroAdvanced rows into the static dic keyed by heroAdvancedID. load hands OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded clears dic. For each non-empty row from index 3, it parses
 * column 0 as an int and columns 1 to 11 as int arrays into needItem1 to needItem11. A row with,
 * say, five cells fills needItem1 to needItem4 and leaves needItem5 to needItem11 null.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class HeroAdvanced
{
    public static Dictionary<int, HeroAdvanced> dic = new Dictionary<int, HeroAdvanced>();
    public int heroAdvancedID;
    public int[] needItem1;
    public int[] needItem2;
    public int[] needItem3;
    public int[] needItem4;
    public int[] needItem5;
    public int[] needItem6;
    public int[] needItem7;
    public int[] needItem8;
    public int[] needItem9;
    public int[] needItem10;
    public int[] needItem11;

    public static void load()
    {
        CsvHelper.ParseCSV("HeroAdvanced", OnLoaded, true);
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

            HeroAdvanced data = new HeroAdvanced();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.heroAdvancedID);
            // needItemN always comes from column N, so the field number and the column index
            // match.
            if (row.Length > 1) data.needItem1 = CsvHelper.ToIntArray(row[1]);
            if (row.Length > 2) data.needItem2 = CsvHelper.ToIntArray(row[2]);
            if (row.Length > 3) data.needItem3 = CsvHelper.ToIntArray(row[3]);
            if (row.Length > 4) data.needItem4 = CsvHelper.ToIntArray(row[4]);
            if (row.Length > 5) data.needItem5 = CsvHelper.ToIntArray(row[5]);
            if (row.Length > 6) data.needItem6 = CsvHelper.ToIntArray(row[6]);
            if (row.Length > 7) data.needItem7 = CsvHelper.ToIntArray(row[7]);
            if (row.Length > 8) data.needItem8 = CsvHelper.ToIntArray(row[8]);
            if (row.Length > 9) data.needItem9 = CsvHelper.ToIntArray(row[9]);
            if (row.Length > 10) data.needItem10 = CsvHelper.ToIntArray(row[10]);
            if (row.Length > 11) data.needItem11 = CsvHelper.ToIntArray(row[11]);


            // A repeated heroAdvancedID keeps only the last row read.
            dic[data.heroAdvancedID] = data;
        }
    }

}

/*
 * Builds the static dic of HeadIcon entries, keyed by iconId, from the HeadIcon CSV. OnLoaded,
 * handed to CsvHelper.ParseCSV by load, clears dic and reads every non-empty row after the first
 * three. Columns 2 and 4 are copied as strings, and the other six are parsed as ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class HeadIcon
{
    public static Dictionary<int, HeadIcon> dic = new Dictionary<int, HeadIcon>();
    public int iconId;
    public int iconType;
    public string iconSquareName;
    public int iconSquareColor;
    public string iconCircleName;
    public int iconNeedType;
    public int iconNeedPram1;
    public int iconNeedPram2;

    public static void load()
    {
        CsvHelper.ParseCSV("HeadIcon", OnLoaded, true);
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

            HeadIcon data = new HeadIcon();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.iconId);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.iconType);
            if (row.Length > 2) data.iconSquareName = row[2];
            // Text that int.TryParse rejects, for example "3.0", leaves iconSquareColor at 0, the
            // same as an empty cell.
            if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out data.iconSquareColor);
            if (row.Length > 4) data.iconCircleName = row[4];
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.iconNeedType);
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.iconNeedPram1);
            if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out data.iconNeedPram2);


            // A later duplicate of an iconId replaces the earlier one.
            dic[data.iconId] = data;
        }
    }

}

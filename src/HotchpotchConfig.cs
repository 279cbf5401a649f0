/*
 * Loads HotchpotchConfig rows into the static dic keyed by nDID. load passes OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded clears dic and builds one entry per non-empty row from index 3
 * on. Columns 3 to 5 are copied as strings, columns 10 and 11 become string arrays, and the other
 * seven columns are parsed as ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class HotchpotchConfig
{
    public static Dictionary<int, HotchpotchConfig> dic = new Dictionary<int, HotchpotchConfig>();
    public int nDID;
    public int nPage;
    public int nMark;
    public string Icon;
    public string namekey;
    public string Desc;
    public int nAction;
    public int nActionNum;
    public int nLimitType;
    public int nLimitNum;
    public string[] GiftIcon;
    public string[] GiftDesc;

    public static void load()
    {
        CsvHelper.ParseCSV("HotchpotchConfig", OnLoaded, true);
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

            HotchpotchConfig data = new HotchpotchConfig();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.nDID);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.nPage);
            if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out data.nMark);
            if (row.Length > 3) data.Icon = row[3];
            if (row.Length > 4) data.namekey = row[4];
            if (row.Length > 5) data.Desc = row[5];
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.nAction);
            if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out data.nActionNum);
            // nLimitType and nLimitNum come from columns 8 and 9. A blank or non-numeric cell
            // leaves either at 0, which looks the same as an explicit 0.
            if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out data.nLimitType);
            if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) int.TryParse(row[9], out data.nLimitNum);
            // GiftIcon and GiftDesc are converted separately, so their lengths follow their own
            // cells.
            if (row.Length > 10) data.GiftIcon = CsvHelper.ToStringArray(row[10]);
            if (row.Length > 11) data.GiftDesc = CsvHelper.ToStringArray(row[11]);


            // A later row with the same nDID replaces the earlier one.
            dic[data.nDID] = data;
        }
    }

}

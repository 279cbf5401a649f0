/*
 * Builds GuideSequence entries from the GuideSequence CSV and keeps them in the static dic keyed
 * by seqId. OnLoaded, handed to CsvHelper.ParseCSV by load, clears dic and then adds one entry per
 * non-empty row from index 3 on. Columns 2 and 7 stay text, column 6 becomes an int array, and the
 * rest are single ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuideSequence
{
    public static Dictionary<int, GuideSequence> dic = new Dictionary<int, GuideSequence>();
    public int seqId;
    public int listenerType;
    public string strParam1;
    public int nParam1;
    public int nParam2;
    public int nParam3;
    public int[] nParam4;
    public string[] strParam2;

    public static void load()
    {
        CsvHelper.ParseCSV("GuideSequence", OnLoaded, true);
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

            GuideSequence data = new GuideSequence();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.seqId);
            if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out data.listenerType);
            // Copied as-is, so an empty cell gives an empty string, while a row ending before
            // column 2 leaves strParam1 null.
            if (row.Length > 2) data.strParam1 = row[2];
            if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out data.nParam1);
            if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out data.nParam2);
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.nParam3);
            if (row.Length > 6) data.nParam4 = CsvHelper.ToIntArray(row[6]);
            if (row.Length > 7) data.strParam2 = CsvHelper.ToStringArray(row[7]);


            dic[data.seqId] = data;
        }
    }

}

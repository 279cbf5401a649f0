/*
 * Turns the GiftItemEx CSV into GiftItemEx objects stored in the static dic under their ID. load
 * passes OnLoaded to CsvHelper.ParseCSV as the callback for the parsed rows, and OnLoaded rebuilds
 * dic from them. Columns 1 to 4 become int arrays. Cells missing from a short row leave ints at 0
 * and arrays null.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GiftItemEx
{
    public static Dictionary<int, GiftItemEx> dic = new Dictionary<int, GiftItemEx>();
    public int ID;
    public int[] nGiftId;
    public int[] nIndex;
    public int[] nQuality;
    public int[] nParam;
    public int nSocketNum;

    public static void load()
    {
        CsvHelper.ParseCSV("GiftItemEx", OnLoaded, true);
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

            GiftItemEx data = new GiftItemEx();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.ID);
            if (row.Length > 1) data.nGiftId = CsvHelper.ToIntArray(row[1]);
            if (row.Length > 2) data.nIndex = CsvHelper.ToIntArray(row[2]);
            if (row.Length > 3) data.nQuality = CsvHelper.ToIntArray(row[3]);
            if (row.Length > 4) data.nParam = CsvHelper.ToIntArray(row[4]);
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.nSocketNum);


            // A repeated ID replaces the earlier entry. An empty or non-numeric ID stays 0, so all
            // such rows collide on key 0.
            dic[data.ID] = data;
        }
    }

}

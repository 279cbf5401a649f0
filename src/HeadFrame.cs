/*
 * Loads the HeadFrame CSV into the static dic, one HeadFrame per non-empty row, keyed by frameId.
 * load registers OnLoaded with CsvHelper.ParseCSV, and OnLoaded clears dic before reading rows
 * from index 3. Columns 1 to 3 are copied as strings, and columns 0 and 4 to 6 are parsed as ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class HeadFrame
{
    public static Dictionary<int, HeadFrame> dic = new Dictionary<int, HeadFrame>();
    public int frameId;
    public string frameName;
    public string frameFileName;
    public string frameDesc;
    public int frameNeedType;
    public int frameNeedPram1;
    public int frameNeedPram2;

    public static void load()
    {
        CsvHelper.ParseCSV("HeadFrame", OnLoaded, true);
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

            HeadFrame data = new HeadFrame();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.frameId);
            if (row.Length > 1) data.frameName = row[1];
            if (row.Length > 2) data.frameFileName = row[2];
            if (row.Length > 3) data.frameDesc = row[3];
            if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out data.frameNeedType);
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.frameNeedPram1);
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.frameNeedPram2);


            // When two rows share a frameId, the later one is kept. A frameId cell that will not
            // parse gives key 0.
            dic[data.frameId] = data;
        }
    }

}

/*
 * Reads only the first parsed row of RoadConfig and writes its cells, as integers, into
 * RoadManager.self.roadList.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class RoadConfig
{

	public static Dictionary<int, string> dic = new Dictionary<int, string>();

	public static void load()
	{
		CsvHelper.ParseCSV("RoadConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
        var item = rows[0].ToArray();
        if (item.Length <= 0)
            return;
        // Sized to the column count; cells that fail to parse stay 0.
        RoadManager.self.roadList = new int[item.Length];
		for (int i=0;i<item.Length;i++)
			int.TryParse(item[i], out RoadManager.self.roadList[i]);
	}
}

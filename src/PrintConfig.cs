/*
 * Loads PrintConfig rows into dic keyed by nPrintID; load requests the parse and OnLoaded fills
 * the map once the rows arrive.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PrintConfig
{
	// 印迹熔造id
	public int nPrintID;
	// 消耗材料id
	public int[] Materials;
	// 使用消耗材料的数量
	public int[] MaterialNum;
	// 印迹熔造产生的产品
	public int Product;
	// NPCID
	public int[] NpcID;
	// 关卡illistID
	public int[] Copy;

	public static Dictionary<int, PrintConfig> dic = new Dictionary<int, PrintConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("PrintConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();

		for (int i = 3; i < rows.Count; i++)
		{
			var item = rows[i].ToArray();
			if (item.Length <= 0)
			{
				continue;
			}
			PrintConfig data = new PrintConfig();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nPrintID); };
			// Materials and MaterialNum come from separate cells and are stored as parsed; any
			// index pairing between them is up to whoever reads this data.
			if (item.Length > 1) { data.Materials = CsvHelper.ToIntArray(item[1]); };
			if (item.Length > 2) { data.MaterialNum = CsvHelper.ToIntArray(item[2]); };
			// Product is a single int, and an empty cell keeps it at 0.
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.Product); };
			if (item.Length > 4) { data.NpcID = CsvHelper.ToIntArray(item[4]); };
			if (item.Length > 5) { data.Copy = CsvHelper.ToIntArray(item[5]); };
			dic[data.nPrintID] = data;
		}
	}
}

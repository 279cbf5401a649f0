using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Price bands of VIP purchases: for type VIPBuyTypes, purchase numbers VIPDown..VIPUp (0 = no
/// upper limit) cost VIPBuyPrize diamonds.
/// </summary>
[Serializable]
public class VIPTimes
{
	public int id;
	public int VIPBuyTypes;
	public int VIPDown;
	public int VIPUp;
	public int VIPBuyPrize;
	public static Dictionary<int, VIPTimes> dic = new Dictionary<int, VIPTimes>();

	public static void load()
	{
		CsvHelper.ParseCSV("VIPTimes", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by id, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			VIPTimes value = new VIPTimes();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.id);
			if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out value.VIPBuyTypes);
			if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out value.VIPDown);
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.VIPUp);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.VIPBuyPrize);
			dic[value.id] = value;
		}
	}
}

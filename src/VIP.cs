using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// VIP levels: the recharge needed (VIPNeed / 100 diamonds), the level's gift and its daily
/// purchase and reset limits.
/// </summary>
[Serializable]
public class VIP
{
	public int VIPLevel;
	public float VIPNeed;
	public string VIPDesc;
	public int VIPGiftId;
	public int VIPGiftPrice;
	public int VIPBuyTmies;
	public int VIPBuyLot;
	public int VIPCopyTime1;
	public int VIPCopyTime2;
	public int VIPArenaTimes;
	public static Dictionary<int, VIP> dic = new Dictionary<int, VIP>();

	public static void load()
	{
		CsvHelper.ParseCSV("VIP", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by VIPLevel, skipping the three header rows; a short row leaves its last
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
			VIP value = new VIP();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.VIPLevel);
			if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) float.TryParse(row[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.VIPNeed);
			if (row.Length > 2) value.VIPDesc = row[2];
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.VIPGiftId);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.VIPGiftPrice);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.VIPBuyTmies);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.VIPBuyLot);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.VIPCopyTime1);
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out value.VIPCopyTime2);
			if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) int.TryParse(row[9], out value.VIPArenaTimes);
			dic[value.VIPLevel] = value;
		}
	}
}

/*
 * Holds the endless-mode scene table in memory. load hands the file name and OnLoaded to
 * CsvHelper.ParseCSV, and OnLoaded turns each data row into one UnlimitedModeConfig stored in the
 * shared static dic. Callers read entries from dic by id after a load, and each call of OnLoaded
 * replaces the whole table rather than merging into it. Columns map to fields by fixed position,
 * so the column order in the file must match the parse order in OnLoaded.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Scenes of the endless mode, keyed 1..N: level band, draw weight, scoring, bosses and buffs.
/// </summary>
[Serializable]
public class UnlimitedModeConfig
{
	public int id;
	public int sceneLevel;
	public int sceneType;
	public int enterProb;
	public int unlimitedSceneId;
	public int rewardSceneId;
	public int sceneBgmId;
	public int rewardBgmId;
	public float raceScoreRatio;
	public float raceToCreatRoad;
	public float bossStartX;
	public string copyBOSSRoadName;
	public float roundItemParam;
	public int unlimitedModeBuffId;
	public int unlimitedModeBuffType;
	public float unlimitedModeBuffTypePram;
	public int unlimitedModeBuffNum;
	public int unlimitedModeBuffRate;
	/// <summary>
	/// Shared by every caller and refilled in place by OnLoaded, so a held reference to dic stays
	/// the same object across reloads while its entries change.
	/// </summary>
	public static Dictionary<int, UnlimitedModeConfig> dic = new Dictionary<int, UnlimitedModeConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("UnlimitedModeConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by id, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first means that ids removed from the file are gone after a reload rather than
		// left over from the previous load.
		dic.Clear();
		// Rows 0 to 2 are headers, so a file with three rows or fewer leaves dic empty.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			UnlimitedModeConfig value = new UnlimitedModeConfig();
			// int.TryParse sets the field to 0 when the text is not an integer, so a bad cell
			// reads the same as an empty one. A row whose id is missing or bad lands under key 0.
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.id);
			if (row.Length > 1 && !string.IsNullOrEmpty(row[1])) int.TryParse(row[1], out value.sceneLevel);
			if (row.Length > 2 && !string.IsNullOrEmpty(row[2])) int.TryParse(row[2], out value.sceneType);
			if (row.Length > 3 && !string.IsNullOrEmpty(row[3])) int.TryParse(row[3], out value.enterProb);
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.unlimitedSceneId);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.rewardSceneId);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.sceneBgmId);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.rewardBgmId);
			// Floats parse with the invariant culture, so "0.5" reads as one half on every device
			// locale, and AllowThousands accepts "1,200.5" as 1200.5. The int columns use the
			// current culture and plain integer style instead.
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) float.TryParse(row[8], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.raceScoreRatio);
			if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) float.TryParse(row[9], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.raceToCreatRoad);
			if (row.Length > 10 && !string.IsNullOrEmpty(row[10])) float.TryParse(row[10], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.bossStartX);
			// The name is copied without the empty check, so an empty cell gives an empty string
			// while a row too short for this column leaves null.
			if (row.Length > 11) value.copyBOSSRoadName = row[11];
			if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) float.TryParse(row[12], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.roundItemParam);
			if (row.Length > 13 && !string.IsNullOrEmpty(row[13])) int.TryParse(row[13], out value.unlimitedModeBuffId);
			if (row.Length > 14 && !string.IsNullOrEmpty(row[14])) int.TryParse(row[14], out value.unlimitedModeBuffType);
			if (row.Length > 15 && !string.IsNullOrEmpty(row[15])) float.TryParse(row[15], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.unlimitedModeBuffTypePram);
			if (row.Length > 16 && !string.IsNullOrEmpty(row[16])) int.TryParse(row[16], out value.unlimitedModeBuffNum);
			if (row.Length > 17 && !string.IsNullOrEmpty(row[17])) int.TryParse(row[17], out value.unlimitedModeBuffRate);
			// A later row with the same id replaces the earlier one instead of throwing.
			dic[value.id] = value;
		}
	}
}

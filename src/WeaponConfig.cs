/*
 * Loads the weapon table from CSV into the static dic keyed by weaponId, building one WeaponConfig
 * per data row by fixed column position. Scalar numbers skip empty cells and fall back to 0 on bad
 * text. Strings are copied as they stand, and the three attribute columns are split into arrays by
 * CsvHelper.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Weapons: display data, level-up cost, attribute bonuses per level and battle effects and sounds.
/// </summary>
[Serializable]
public class WeaponConfig
{
	public int weaponId;
	public string weaponName;
	public string weaponPrefabName;
	public string weaponIcon;
	public string weaponDesc;
	public int weaponQuality;
	public int weaponLevelLimit;
	public int weaponConsumptionBase;
	public int weaponConsumptionPram;
	public int[] weaponPropertyAddition;
	public float[] weaponPropertyValue;
	public float[] weaponPropertyPram;
	public int weaponType;
	public int weaponEffect;
	public int weaponBulletEffect;
	public int weaponHitEffect;
	public int weaponSoundId1;
	public int weaponSoundId2;
	public int weaponHitSoundId;
	/// <summary>
	/// Shared static table that OnLoaded clears and refills as this same instance.
	/// </summary>
	public static Dictionary<int, WeaponConfig> dic = new Dictionary<int, WeaponConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("WeaponConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by weaponId, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Starts after the three header rows.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			WeaponConfig value = new WeaponConfig();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.weaponId);
			// The four text columns are copied without the empty check, so an empty cell gives an
			// empty string and a short row leaves null.
			if (row.Length > 1) value.weaponName = row[1];
			if (row.Length > 2) value.weaponPrefabName = row[2];
			if (row.Length > 3) value.weaponIcon = row[3];
			if (row.Length > 4) value.weaponDesc = row[4];
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.weaponQuality);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.weaponLevelLimit);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.weaponConsumptionBase);
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) int.TryParse(row[8], out value.weaponConsumptionPram);
			// weaponPropertyAddition, weaponPropertyValue and weaponPropertyPram are parsed from
			// three separate cells, so their lengths come from the file alone. A short row leaves
			// the later arrays null.
			if (row.Length > 9) value.weaponPropertyAddition = CsvHelper.ToIntArray(row[9]);
			if (row.Length > 10) value.weaponPropertyValue = CsvHelper.ToFloatArray(row[10]);
			if (row.Length > 11) value.weaponPropertyPram = CsvHelper.ToFloatArray(row[11]);
			// Columns 12 to 18 are plain ints, and a bad or empty cell leaves 0.
			if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) int.TryParse(row[12], out value.weaponType);
			if (row.Length > 13 && !string.IsNullOrEmpty(row[13])) int.TryParse(row[13], out value.weaponEffect);
			if (row.Length > 14 && !string.IsNullOrEmpty(row[14])) int.TryParse(row[14], out value.weaponBulletEffect);
			if (row.Length > 15 && !string.IsNullOrEmpty(row[15])) int.TryParse(row[15], out value.weaponHitEffect);
			if (row.Length > 16 && !string.IsNullOrEmpty(row[16])) int.TryParse(row[16], out value.weaponSoundId1);
			if (row.Length > 17 && !string.IsNullOrEmpty(row[17])) int.TryParse(row[17], out value.weaponSoundId2);
			if (row.Length > 18 && !string.IsNullOrEmpty(row[18])) int.TryParse(row[18], out value.weaponHitSoundId);
			// A repeated weaponId keeps the last row.
			dic[value.weaponId] = value;
		}
	}
}

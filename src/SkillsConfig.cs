/*
 * Holds one row of the skill table per skill and the static dic of all rows keyed by skillId. load
 * asks CsvHelper to parse the SkillsConfig table and hands the rows to OnLoaded, which replaces
 * the contents of dic. Each field is read from a fixed column in the order the fields are
 * declared, so a new column must go at the same index in both places. Other code reads dic after
 * loading; RunHealth.CalcDamage, for example, scales the attacker's power by skillDamagePer and
 * adds skillDamageNum.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Skills of heroes, pets and monsters: display data, targeting, effects, sounds, cost, buffs and
/// the parameters of the skill logic (skillLogicId).
/// </summary>
[Serializable]
public class SkillsConfig
{
	public int skillId;
	public string skillName;
	public string skillIcon;
	public string skillDesc;
	public int skillAttribution;
	public int skillType;
	public int skillTargetType;
	public int skillRangeType;
	public float skillDistance;
	public float skillRangeParam;
	public int skillInfluenceNum;
	public int skillAnimationId;
	public int skillActionId;
	public int skillEffectId;
	public int skillEffectFollow;
	public string skillBindNode;
	public int skillHitEffectId;
	public int skillSoundId1;
	public int skillSoundId2;
	public int skillHitSoundId;
	/// <summary>
	/// RunHealth.CalcDamage multiplies the attacker's power by skillDamagePer, reading 0 or less as
	/// 1, and then adds skillDamageNum: power 100, per 1.5 and num 20 give 170 before defence.
	/// </summary>
	public float skillDamagePer;
	public float skillDamageNum;
	public float skillDamageWave;
	public int skillRepelType;
	public float skillRepelPower;
	public int skillConsumeType;
	public int skillConsume;
	public int skillUFBuff1;
	public int skillUFBuff2;
	public int skillFBuff1;
	public int skillFBuff2;
	public int skillLogicId;
	public int skillParam1;
	public float skillParam2;
	public int skillParam3;
	public float skillParam4;
	public int skillParam5;
	public int skillParam6;
	public int skillParam7;
	public float skillParam8;
	public float skillParam9;
	public int skillParam10;
	public int skillParam11;
	public float skillParam12;
	public float skillParam13;
	public float skillParam14;
	public float skillParam15;
	public int upgradeExpendItemId1;
	public int upgradeExpendItemNum;
	public int upgradeExpendItemParam;
	/// <summary>
	/// Shared by all callers and filled only by OnLoaded; while it is empty, RunHealth.CalcDamage
	/// treats every skill as a plain attack with the attacker's power.
	/// </summary>
	public static Dictionary<int, SkillsConfig> dic = new Dictionary<int, SkillsConfig>();

	/// <summary>
	/// Call before anything reads dic; calling it again reloads the whole table.
	/// </summary>
	public static void load()
	{
		// Nothing in dic changes here; the filling happens when CsvHelper calls OnLoaded with the
		// rows.
		CsvHelper.ParseCSV("SkillsConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by skillId, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first makes a reload drop skills that are no longer in the table instead of
		// keeping stale rows.
		dic.Clear();
		// Starts at index 3, so the first three rows are never read as skills; with three or fewer
		// rows, dic stays empty.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			// A row with no cells adds nothing.
			if (row.Length <= 0)
			{
				continue;
			}
			SkillsConfig value = new SkillsConfig();
			// int.TryParse reads with the current culture and sets the field to 0 when the text is
			// not a whole number. An unreadable id therefore gives the row key 0, which
			// RunHealth.CalcDamage never looks up because it treats skill 0 as no skill.
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.skillId);
			// Text columns are copied as they are, empty cells included, and stay null only when
			// the row is too short.
			if (row.Length > 1) value.skillName = row[1];
			if (row.Length > 2) value.skillIcon = row[2];
			if (row.Length > 3) value.skillDesc = row[3];
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.skillAttribution);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.skillType);
			if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out value.skillTargetType);
			if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out value.skillRangeType);
			// Floats are read with the invariant culture, so a dot is the decimal point on any
			// device; AllowThousands also accepts commas as group separators, so 1,500.5 reads as
			// 1500.5.
			if (row.Length > 8 && !string.IsNullOrEmpty(row[8])) float.TryParse(row[8], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillDistance);
			if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) float.TryParse(row[9], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillRangeParam);
			if (row.Length > 10 && !string.IsNullOrEmpty(row[10])) int.TryParse(row[10], out value.skillInfluenceNum);
			if (row.Length > 11 && !string.IsNullOrEmpty(row[11])) int.TryParse(row[11], out value.skillAnimationId);
			if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) int.TryParse(row[12], out value.skillActionId);
			if (row.Length > 13 && !string.IsNullOrEmpty(row[13])) int.TryParse(row[13], out value.skillEffectId);
			if (row.Length > 14 && !string.IsNullOrEmpty(row[14])) int.TryParse(row[14], out value.skillEffectFollow);
			if (row.Length > 15) value.skillBindNode = row[15];
			if (row.Length > 16 && !string.IsNullOrEmpty(row[16])) int.TryParse(row[16], out value.skillHitEffectId);
			if (row.Length > 17 && !string.IsNullOrEmpty(row[17])) int.TryParse(row[17], out value.skillSoundId1);
			if (row.Length > 18 && !string.IsNullOrEmpty(row[18])) int.TryParse(row[18], out value.skillSoundId2);
			if (row.Length > 19 && !string.IsNullOrEmpty(row[19])) int.TryParse(row[19], out value.skillHitSoundId);
			if (row.Length > 20 && !string.IsNullOrEmpty(row[20])) float.TryParse(row[20], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillDamagePer);
			if (row.Length > 21 && !string.IsNullOrEmpty(row[21])) float.TryParse(row[21], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillDamageNum);
			if (row.Length > 22 && !string.IsNullOrEmpty(row[22])) float.TryParse(row[22], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillDamageWave);
			if (row.Length > 23 && !string.IsNullOrEmpty(row[23])) int.TryParse(row[23], out value.skillRepelType);
			if (row.Length > 24 && !string.IsNullOrEmpty(row[24])) float.TryParse(row[24], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillRepelPower);
			if (row.Length > 25 && !string.IsNullOrEmpty(row[25])) int.TryParse(row[25], out value.skillConsumeType);
			if (row.Length > 26 && !string.IsNullOrEmpty(row[26])) int.TryParse(row[26], out value.skillConsume);
			if (row.Length > 27 && !string.IsNullOrEmpty(row[27])) int.TryParse(row[27], out value.skillUFBuff1);
			if (row.Length > 28 && !string.IsNullOrEmpty(row[28])) int.TryParse(row[28], out value.skillUFBuff2);
			if (row.Length > 29 && !string.IsNullOrEmpty(row[29])) int.TryParse(row[29], out value.skillFBuff1);
			if (row.Length > 30 && !string.IsNullOrEmpty(row[30])) int.TryParse(row[30], out value.skillFBuff2);
			if (row.Length > 31 && !string.IsNullOrEmpty(row[31])) int.TryParse(row[31], out value.skillLogicId);
			// The parameter columns switch between int and float with no fixed pattern, so a value
			// like 0.5 in an int column such as skillParam1 fails to parse and becomes 0.
			if (row.Length > 32 && !string.IsNullOrEmpty(row[32])) int.TryParse(row[32], out value.skillParam1);
			if (row.Length > 33 && !string.IsNullOrEmpty(row[33])) float.TryParse(row[33], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam2);
			if (row.Length > 34 && !string.IsNullOrEmpty(row[34])) int.TryParse(row[34], out value.skillParam3);
			if (row.Length > 35 && !string.IsNullOrEmpty(row[35])) float.TryParse(row[35], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam4);
			if (row.Length > 36 && !string.IsNullOrEmpty(row[36])) int.TryParse(row[36], out value.skillParam5);
			if (row.Length > 37 && !string.IsNullOrEmpty(row[37])) int.TryParse(row[37], out value.skillParam6);
			if (row.Length > 38 && !string.IsNullOrEmpty(row[38])) int.TryParse(row[38], out value.skillParam7);
			if (row.Length > 39 && !string.IsNullOrEmpty(row[39])) float.TryParse(row[39], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam8);
			if (row.Length > 40 && !string.IsNullOrEmpty(row[40])) float.TryParse(row[40], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam9);
			if (row.Length > 41 && !string.IsNullOrEmpty(row[41])) int.TryParse(row[41], out value.skillParam10);
			if (row.Length > 42 && !string.IsNullOrEmpty(row[42])) int.TryParse(row[42], out value.skillParam11);
			if (row.Length > 43 && !string.IsNullOrEmpty(row[43])) float.TryParse(row[43], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam12);
			if (row.Length > 44 && !string.IsNullOrEmpty(row[44])) float.TryParse(row[44], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam13);
			if (row.Length > 45 && !string.IsNullOrEmpty(row[45])) float.TryParse(row[45], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam14);
			if (row.Length > 46 && !string.IsNullOrEmpty(row[46])) float.TryParse(row[46], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.skillParam15);
			if (row.Length > 47 && !string.IsNullOrEmpty(row[47])) int.TryParse(row[47], out value.upgradeExpendItemId1);
			if (row.Length > 48 && !string.IsNullOrEmpty(row[48])) int.TryParse(row[48], out value.upgradeExpendItemNum);
			if (row.Length > 49 && !string.IsNullOrEmpty(row[49])) int.TryParse(row[49], out value.upgradeExpendItemParam);
			// Assigning through the indexer, unlike Add, lets a later row with the same skillId
			// replace an earlier one instead of throwing.
			dic[value.skillId] = value;
		}
	}
}

/*
 * Reads the QTEBossConfig table into dic keyed by id, with one object per row holding the gather,
 * strike, trap and reward tuning values. load asks CsvHelper to parse the table, and OnLoaded
 * converts each of the 34 columns by position into its field. Integer columns use int.TryParse,
 * and decimal columns use float.TryParse with the invariant culture, so the table's column order
 * must match the index used for each field here.
 */
using System.Collections.Generic;
using System.Globalization;
using CSVHelper;

[System.Serializable]
public class QTEBossConfig
{
	// 配置ID
	public int id;
	// 配置tag
	public string name;
	// 聚气最大值
	public int gatherNum;
	// 聚气时间
	public float gatherTime;
	// 聚气次数上限
	public int gatherLimit;
	// 强击时间
	public float strikeTime;
	// 聚气间隔
	public float gatherInterval;
	// 强击间隔
	public float strikeInterval;
	// 普击计数器
	public int normalNum;
	// 普击范围
	public int normalRange;
	// 普击时间
	public float normalTime;
	// 机关几率
	public int trapChance;
	// 机关计数
	public int trapNum;
	// 机关时间
	public float trapTime;
	// 机关间隔
	public float rewardTime;
	// 镜头点
	public string cameraPoint;
	// 横向偏移限制
	public int rangeX;
	// 纵向偏移限制
	public int rangeY;
	// 普击强击倍率1
	public float rate1;
	// 普击强击倍率2
	public float rate2;
	// 普击强击倍率3
	public float rate3;
	// 普击强击倍率4
	public float rate4;
	// 普击强击倍率5
	public float rate5;
	// 特殊奖励倍率1
	public float magnification1;
	// 特殊奖励倍率2
	public float magnification2;
	// 奖励伤害倍率1
	public float damageRate1;
	// 奖励伤害倍率2
	public float damageRate2;
	// 奖励伤害倍率3
	public float damageRate3;
	// 奖励伤害倍率4
	public float damageRate4;
	// 奖励伤害倍率5
	public float damageRate5;
	// 机关伤害倍率
	public float trapDamageRate;
	// 特殊奖励需求点1（根据普强增加量，为对应次数）
	public int rewardNeedRate;
	// 特殊奖励需求点2
	public int rewardNeedNum;
	// 奖励次数上限
	public int rewardGatherNum;

	/// <summary>
	/// Cleared and refilled in place on each OnLoaded, so the dictionary object stays the same
	/// while its entries are replaced; objects fetched earlier keep their old values.
	/// </summary>
	public static Dictionary<int, QTEBossConfig> dic = new Dictionary<int, QTEBossConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("QTEBossConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();

		// Starts at index 3 and skips the first three parsed rows, so a table with three or fewer
		// rows leaves dic empty.
		for (int i = 3; i < rows.Count; i++)
		{
			var item = rows[i].ToArray();
			if (item.Length <= 0)
			{
				continue;
			}
			QTEBossConfig data = new QTEBossConfig();
			// A failed or blank id parse leaves id at 0, and duplicate ids overwrite earlier rows
			// in dic.
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.id); };
			if (item.Length > 1) { data.name = item[1]; };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.gatherNum); };
			// InvariantCulture makes '.' the decimal separator on every device locale, and
			// AllowThousands accepts ',' as a group separator. For example, "1,250.5" parses to
			// 1250.5, while "2,5" parses to 25, not 2.5. If parsing fails, TryParse sets
			// gatherTime to 0.
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { float.TryParse(item[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.gatherTime); };
			// Integer columns use int.TryParse with no culture or style, so the current culture
			// applies; a value like "1,000" or "1.5" fails and leaves gatherLimit at 0.
			if (item.Length > 4 && !string.IsNullOrEmpty(item[4])) { int.TryParse(item[4], out data.gatherLimit); };
			if (item.Length > 5 && !string.IsNullOrEmpty(item[5])) { float.TryParse(item[5], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.strikeTime); };
			if (item.Length > 6 && !string.IsNullOrEmpty(item[6])) { float.TryParse(item[6], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.gatherInterval); };
			if (item.Length > 7 && !string.IsNullOrEmpty(item[7])) { float.TryParse(item[7], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.strikeInterval); };
			if (item.Length > 8 && !string.IsNullOrEmpty(item[8])) { int.TryParse(item[8], out data.normalNum); };
			if (item.Length > 9 && !string.IsNullOrEmpty(item[9])) { int.TryParse(item[9], out data.normalRange); };
			if (item.Length > 10 && !string.IsNullOrEmpty(item[10])) { float.TryParse(item[10], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.normalTime); };
			if (item.Length > 11 && !string.IsNullOrEmpty(item[11])) { int.TryParse(item[11], out data.trapChance); };
			if (item.Length > 12 && !string.IsNullOrEmpty(item[12])) { int.TryParse(item[12], out data.trapNum); };
			if (item.Length > 13 && !string.IsNullOrEmpty(item[13])) { float.TryParse(item[13], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.trapTime); };
			if (item.Length > 14 && !string.IsNullOrEmpty(item[14])) { float.TryParse(item[14], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rewardTime); };
			// cameraPoint is stored as the raw cell text without parsing.
			if (item.Length > 15) { data.cameraPoint = item[15]; };
			if (item.Length > 16 && !string.IsNullOrEmpty(item[16])) { int.TryParse(item[16], out data.rangeX); };
			if (item.Length > 17 && !string.IsNullOrEmpty(item[17])) { int.TryParse(item[17], out data.rangeY); };
			// rate1 to rate5 occupy consecutive columns 18 to 22; because mapping is purely by
			// position, inserting a column in the table shifts every later field.
			if (item.Length > 18 && !string.IsNullOrEmpty(item[18])) { float.TryParse(item[18], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rate1); };
			if (item.Length > 19 && !string.IsNullOrEmpty(item[19])) { float.TryParse(item[19], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rate2); };
			if (item.Length > 20 && !string.IsNullOrEmpty(item[20])) { float.TryParse(item[20], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rate3); };
			if (item.Length > 21 && !string.IsNullOrEmpty(item[21])) { float.TryParse(item[21], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rate4); };
			if (item.Length > 22 && !string.IsNullOrEmpty(item[22])) { float.TryParse(item[22], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.rate5); };
			// magnification1 and magnification2 at 23 and 24 follow the rates, and damageRate1 to
			// damageRate5 follow at 25 to 29.
			if (item.Length > 23 && !string.IsNullOrEmpty(item[23])) { float.TryParse(item[23], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.magnification1); };
			if (item.Length > 24 && !string.IsNullOrEmpty(item[24])) { float.TryParse(item[24], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.magnification2); };
			if (item.Length > 25 && !string.IsNullOrEmpty(item[25])) { float.TryParse(item[25], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.damageRate1); };
			if (item.Length > 26 && !string.IsNullOrEmpty(item[26])) { float.TryParse(item[26], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.damageRate2); };
			if (item.Length > 27 && !string.IsNullOrEmpty(item[27])) { float.TryParse(item[27], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.damageRate3); };
			if (item.Length > 28 && !string.IsNullOrEmpty(item[28])) { float.TryParse(item[28], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.damageRate4); };
			if (item.Length > 29 && !string.IsNullOrEmpty(item[29])) { float.TryParse(item[29], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.damageRate5); };
			// trapDamageRate uses the same invariant float parse; an empty cell skips the parse,
			// so the field keeps its default 0.
			if (item.Length > 30 && !string.IsNullOrEmpty(item[30])) { float.TryParse(item[30], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data.trapDamageRate); };
			// The last three columns are integers, so a row cut short before index 33 leaves the
			// remaining reward fields at 0.
			if (item.Length > 31 && !string.IsNullOrEmpty(item[31])) { int.TryParse(item[31], out data.rewardNeedRate); };
			if (item.Length > 32 && !string.IsNullOrEmpty(item[32])) { int.TryParse(item[32], out data.rewardNeedNum); };
			if (item.Length > 33 && !string.IsNullOrEmpty(item[33])) { int.TryParse(item[33], out data.rewardGatherNum); };
			// This uses indexer assignment rather than Add, so a repeated id replaces the earlier
			// row instead of throwing.
			dic[data.id] = data;
		}
	}
}

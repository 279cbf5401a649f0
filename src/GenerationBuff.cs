/*
 * Loads the GenerationBuff CSV table into a static lookup keyed by generationId. load passes
 * OnLoaded to CsvHelper.ParseCSV. OnLoaded clears dic and reads columns 0 to 11 of each row after
 * the first three. It parses two ints, then six floats, then four integer lists, in field
 * declaration order.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 超能力
/// </summary>
[Serializable]
public class GenerationBuff
{
	/// <summary>
	/// 类型Fly飞行，等
	/// </summary>
	public int generationId;
	/// <summary>
	/// 动作120100超能指示器
	/// 用到的地方HUD界面最右边需要添加超能指示器，地面需要添加选择器
	/// </summary>
	public int generationMoveId;
	/// <summary>
	/// 普通攻击范围直线飞行轨道高度距离
	/// </summary>
	public float generationY;
	/// <summary>
	/// 简单说明在180/(超能飞行时间/0.1666)
	/// </summary>
	public float generationMoveSpeed1;
	/// <summary>
	/// Read from column 4; ySpeed below comes from column 5.
	/// </summary>
	public float yfloat;
	public float ySpeed;
	/// <summary>
	/// 普通攻击0米,NPC中心到范围值是1
	/// </summary>
	public float generationX2;
	/// <summary>
	/// 简单说明在(generationX2+2.5f*1/24)/(超能飞行时间/0.1666f)
	/// </summary>
	public float generationMoveSpeed2;
	/// <summary>
	/// 召出命中敌人0xFFFF增加概率万份比
	/// </summary>
	public int[] generationRate;
	/// <summary>
	/// 播放effect
	/// 动画名字关联EffectConfig
	/// </summary>
	public int[] generationEffectId;
	/// <summary>
	/// 效果 100臂单
	/// </summary>
	public int[] generationBuffId;

	/// <summary>
	/// Filled from column 11, the last column OnLoaded reads.
	/// </summary>
	public int[] generationGetEffectId;
	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, GenerationBuff> dic = new Dictionary<int, GenerationBuff>();
	public static void load()
	{
		CsvHelper.ParseCSV("GenerationBuff", OnLoaded, true);
	}
	
	/// <summary>
	/// Rebuilds dic keyed by generationId. Float columns are parsed with the invariant culture, so
	/// "0.5" reads as 0.5 whatever the device's locale.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length > 0)
			{
				GenerationBuff value = new GenerationBuff();
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.generationId);
				}
				if (row.Length > 1 && !string.IsNullOrEmpty(row[1]))
				{
					int.TryParse(row[1], out value.generationMoveId);
				}
				if (row.Length > 2 && !string.IsNullOrEmpty(row[2]))
				{
					// AllowThousands lets "1,200.5" parse as 1200.5. A cell that still fails, such
					// as "1.2.3", sets the field to 0.
					float.TryParse(row[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.generationY);
				}
				if (row.Length > 3 && !string.IsNullOrEmpty(row[3]))
				{
					float.TryParse(row[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.generationMoveSpeed1);
				}
				if (row.Length > 4 && !string.IsNullOrEmpty(row[4]))
				{
					float.TryParse(row[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.yfloat);
				}
				if (row.Length > 5 && !string.IsNullOrEmpty(row[5]))
				{
					float.TryParse(row[5], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.ySpeed);
				}
				if (row.Length > 6 && !string.IsNullOrEmpty(row[6]))
				{
					float.TryParse(row[6], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.generationX2);
				}
				if (row.Length > 7 && !string.IsNullOrEmpty(row[7]))
				{
					float.TryParse(row[7], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value.generationMoveSpeed2);
				}
				// Columns 8 to 11 are integer lists, assigned whenever the column exists even if
				// blank; a row ending earlier leaves the array null.
				if (row.Length > 8)
				{
					value.generationRate = CsvHelper.ToIntArray(row[8]);
				}
				if (row.Length > 9)
				{
					value.generationEffectId = CsvHelper.ToIntArray(row[9]);
				}
				if (row.Length > 10)
				{
					value.generationBuffId = CsvHelper.ToIntArray(row[10]);
				}

				if (row.Length > 11)
				{
					value.generationGetEffectId = CsvHelper.ToIntArray(row[11]);
				}
				// If two rows share a generationId, only the later one is kept.
				dic[value.generationId] = value;
			}
		}
	}
}

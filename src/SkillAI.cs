/*
 * Loads the "SkillAI" table into records keyed by AISkillId, each with a name and five float
 * parameters. The id is parsed as an integer in the current culture, while the floats use the
 * invariant culture, so one file gives the same numbers on any device.
 */
using System;
using System.Globalization;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SkillAI
{
	public int AISkillId;
	public string AISkillName;
	public float AIPram1;
	public float AIPram2;
	public float AIPram3;
	public float AIPram4;
	public float AIPram5;
	public static Dictionary<int, SkillAI> dic = new Dictionary<int, SkillAI>();

	public static void load()
	{
		CsvHelper.ParseCSV("SkillAI", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] values = rows[i].ToArray();
			if(values.Length <= 0)
			{
				continue;
			}
			SkillAI temp = new SkillAI();
			//AISkillId;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				// Unlike the float columns, this int.TryParse call uses the device's current
				// culture and the default integer style.
				int.TryParse(values[0], out temp.AISkillId );
			}
			//AISkillName;
			if(values.Length > 1)
			{
				temp.AISkillName = values[1];
			}
			//AIPram1;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				// float.TryParse uses the invariant culture, so "1.5" parses as 1.5 on every device,
				// whatever decimal separator the device's culture uses.
				// A value that fails to parse becomes 0.
				float.TryParse(values[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.AIPram1 );
			}
			//AIPram2;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				// NumberStyles.Float allows exponent notation, so "2e3" reads as 2000.
				// AllowThousands accepts commas as group separators, so "1,250.5" reads as 1250.5.
				float.TryParse(values[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.AIPram2 );
			}
			//AIPram3;
			if(values.Length > 4 && !string.IsNullOrEmpty(values[4]))
			{
				float.TryParse(values[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.AIPram3 );
			}
			//AIPram4;
			if(values.Length > 5 && !string.IsNullOrEmpty(values[5]))
			{
				float.TryParse(values[5], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.AIPram4 );
			}
			//AIPram5;
			if(values.Length > 6 && !string.IsNullOrEmpty(values[6]))
			{
				float.TryParse(values[6], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp.AIPram5 );
			}

			// A later row with the same AISkillId replaces the earlier record.
			dic[temp.AISkillId] = temp;
		}
	}
}

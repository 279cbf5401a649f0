/*
 * Turns the "SkillDescConfig" rows after the first three into records keyed by skillId. skillName
 * and skillDesc are copied as text, and the seven numeric columns are parsed as integers.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SkillDescConfig
{
	public int skillId;
	public string skillName;
	public string skillDesc;
	public int attackNum;
	public int skillDamagePer;
	public int skillDamageNum;
	public int skillAddDamage;
	public int buffInitialNum;
	public int buffAddNum;
	public static Dictionary<int, SkillDescConfig> dic = new Dictionary<int, SkillDescConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SkillDescConfig", OnLoaded, true);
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
			SkillDescConfig temp = new SkillDescConfig();
			//skillId;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.skillId );
			}
			//skillName;
			if(values.Length > 1)
			{
				temp.skillName = values[1];
			}
			//skillDesc;
			if(values.Length > 2)
			{
				// skillDesc is taken as-is from the third column: an empty cell gives an empty
				// string, while a row of only two cells leaves it null.
				temp.skillDesc = values[2];
			}
			//attackNum;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.attackNum );
			}
			//skillDamagePer;
			if(values.Length > 4 && !string.IsNullOrEmpty(values[4]))
			{
				// A fractional value such as "12.5" fails to parse and stores 0, because
				// int.TryParse here accepts no decimal point.
				int.TryParse(values[4], out temp.skillDamagePer );
			}
			//skillDamageNum;
			if(values.Length > 5 && !string.IsNullOrEmpty(values[5]))
			{
				int.TryParse(values[5], out temp.skillDamageNum );
			}
			//skillAddDamage;
			if(values.Length > 6 && !string.IsNullOrEmpty(values[6]))
			{
				int.TryParse(values[6], out temp.skillAddDamage );
			}
			//buffInitialNum;
			if(values.Length > 7 && !string.IsNullOrEmpty(values[7]))
			{
				int.TryParse(values[7], out temp.buffInitialNum );
			}
			//buffAddNum;
			if(values.Length > 8 && !string.IsNullOrEmpty(values[8]))
			{
				int.TryParse(values[8], out temp.buffAddNum );
			}

			// The record is stored only after every column is read, so its key always matches its
			// own skillId.
			dic[temp.skillId] = temp;
		}
	}
}

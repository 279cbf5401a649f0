/*
 * Parses the PetSkillExp table into dic, keyed by quality, through the same load-then-OnLoaded
 * callback path used by the other table classes.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetSkillExp
{
	// 宠物技能品质
	public int nQuality;
	// 宠物技能经验
	public int[] nExp;

	public static Dictionary<int, PetSkillExp> dic = new Dictionary<int, PetSkillExp>();

	public static void load()
	{
		CsvHelper.ParseCSV("PetSkillExp", OnLoaded, true);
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
			PetSkillExp data = new PetSkillExp();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nQuality); };
			// With only one column present, nExp is never assigned and stays null.
			if (item.Length > 1) { data.nExp = CsvHelper.ToIntArray(item[1]); };
			dic[data.nQuality] = data;
		}
	}
}

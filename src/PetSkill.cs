/*
 * Loads the PetSkill table into a static lookup keyed by skill id: load hands the table name to
 * CsvHelper.ParseCSV with OnLoaded as the callback, and OnLoaded rebuilds dic from the parsed
 * rows, so dic holds data only once OnLoaded has run.
 */
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetSkill
{
	// 宠物技能ID
	public int nPetSkillID;
	// 技能类型
	public int nType;
	// 技能所需buff
	public int nNeedBuff;
	// 附加属性类型
	public int nAttrType;
	// 宠物技能技能描述对应buffID
	public float[] nBuffID;
	// 技能描述新手宠物1
	public int[] nDescNum;
	// 技能描述新手宠物2
	public int[] nDescNum1;

	/// <summary>
	/// Cleared and refilled on each OnLoaded; a later row with the same id replaces an earlier one,
	/// and rows whose id cell is blank or not an integer all land under key 0.
	/// </summary>
	public static Dictionary<int, PetSkill> dic = new Dictionary<int, PetSkill>();

	public static void load()
	{
		CsvHelper.ParseCSV("PetSkill", OnLoaded, true);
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
			PetSkill data = new PetSkill();
			if (item.Length > 0 && !string.IsNullOrEmpty(item[0])) { int.TryParse(item[0], out data.nPetSkillID); };
			if (item.Length > 1 && !string.IsNullOrEmpty(item[1])) { int.TryParse(item[1], out data.nType); };
			if (item.Length > 2 && !string.IsNullOrEmpty(item[2])) { int.TryParse(item[2], out data.nNeedBuff); };
			if (item.Length > 3 && !string.IsNullOrEmpty(item[3])) { int.TryParse(item[3], out data.nAttrType); };
			// nBuffID goes through ToFloatArray while the other array columns use ToIntArray.
			if (item.Length > 4) { data.nBuffID = CsvHelper.ToFloatArray(item[4]); };
			if (item.Length > 5) { data.nDescNum = CsvHelper.ToIntArray(item[5]); };
			if (item.Length > 6) { data.nDescNum1 = CsvHelper.ToIntArray(item[6]); };
			dic[data.nPetSkillID] = data;
		}
	}
}

/*
 * Reads the OccSkills table into dic, keyed by nSkillId. Each row gives a skill's name,
 * description and icon, followed by four name/description/icon triples in columns 4 to 15.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class OccSkills
{
	public int nSkillId;
	public string SkillName;
	public string SkillDec;
	public string SkillIcon;
	public string sName1;
	public string sDesc1;
	public string sIcon1;
	public string sName2;
	public string sDesc2;
	public string sIcon2;
	public string sName3;
	public string sDesc3;
	public string sIcon3;
	public string sName4;
	public string sDesc4;
	public string sIcon4;
	public static Dictionary<int, OccSkills> dic = new Dictionary<int, OccSkills>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("OccSkills",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		// dic is not cleared here, so a second call keeps earlier entries and only adds to them or
		// replaces them by id.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			OccSkills value = new OccSkills();
		if(!string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.nSkillId);
		// These indexes are not checked against parse.Length. Each row needs at least 16 fields,
		// or an IndexOutOfRangeException leaves OnLoaded with only the earlier rows stored.
		value.SkillName = parse[1];
		value.SkillDec = parse[2];
		value.SkillIcon = parse[3];
		value.sName1 = parse[4];
		value.sDesc1 = parse[5];
		value.sIcon1 = parse[6];
		value.sName2 = parse[7];
		value.sDesc2 = parse[8];
		value.sIcon2 = parse[9];
		value.sName3 = parse[10];
		value.sDesc3 = parse[11];
		value.sIcon3 = parse[12];
		value.sName4 = parse[13];
		value.sDesc4 = parse[14];
		value.sIcon4 = parse[15];
			dic[value.nSkillId] = value;
		}
	}
}

/*
 * Reads the PetLevel table into a static map from level number to that level's stats. OnLoaded,
 * passed to CsvHelper.ParseCSV by load, clears dic and parses eight integer columns per row. Empty
 * or non-numeric cells become 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetLevel
{
    public int nPetLevel;

    public int nExp;

    public int nLife;

    public int nAttack;

    public int nArmorClass;

    public int nResistance;

    public int nDodge;

    public int nCritical;
	public static Dictionary<int, PetLevel> dic = new Dictionary<int, PetLevel>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetLevel",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Index 3 is the first data row; rows 0 to 2 are skipped.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetLevel value = new PetLevel();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.nPetLevel);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.nExp);
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.nLife);
		if(parse.Length > 3 && !string.IsNullOrEmpty(parse[3]))
			int.TryParse(parse[3],out value.nAttack);
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.nArmorClass);
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.nResistance);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.nDodge);
		if(parse.Length > 7 && !string.IsNullOrEmpty(parse[7]))
			int.TryParse(parse[7],out value.nCritical);
			// Lookups are by nPetLevel, so a level absent from the table has no entry. A repeated
			// level keeps the last row, and a blank level is stored under 0.
			dic[value.nPetLevel] = value;
		}
	}
}

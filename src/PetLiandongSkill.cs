/*
 * Loads the PetLiandongSkill table into dic, keyed by ID. load hands OnLoaded to
 * CsvHelper.ParseCSV; OnLoaded clears the map, skips the first three rows, and reads integers, a
 * pet-id list, and two text columns per row.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PetLiandongSkill
{
    public int ID;

    public int nType;

    public int nSite;
    
    public int[] PetIDs;

	public int nProperty;

    public int nPropertyType;
    
    public int nValue;

	/// <summary>
    /// 名称
    /// </summary>
    public string LianDongName;

    /// <summary>
    /// 描述
    /// </summary>
    public string Description;
	public static Dictionary<int, PetLiandongSkill> dic = new Dictionary<int, PetLiandongSkill>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PetLiandongSkill",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Rows 0 to 2 are skipped as headers.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PetLiandongSkill value = new PetLiandongSkill();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.ID);
		if(parse.Length > 1 && !string.IsNullOrEmpty(parse[1]))
			int.TryParse(parse[1],out value.nType);
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.nSite);
		// PetIDs is converted by ToIntArray even when the cell is empty. Its contents are not
		// checked against any pet table here.
		if(parse.Length > 3)
			value.PetIDs = CsvHelper.ToIntArray(parse[3]);
		if(parse.Length > 4 && !string.IsNullOrEmpty(parse[4]))
			int.TryParse(parse[4],out value.nProperty);
		if(parse.Length > 5 && !string.IsNullOrEmpty(parse[5]))
			int.TryParse(parse[5],out value.nPropertyType);
		if(parse.Length > 6 && !string.IsNullOrEmpty(parse[6]))
			int.TryParse(parse[6],out value.nValue);
		// The name and description are copied as is: "" for an empty cell, and null when the row
		// ends before them.
		if(parse.Length > 7)
			value.LianDongName = parse[7];
		if(parse.Length > 8)
			value.Description = parse[8];
			// A missing ID is stored as 0, and a duplicate ID replaces the earlier row.
			dic[value.ID] = value;
		}
	}
}

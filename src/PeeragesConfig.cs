/*
 * Loads the PeeragesConfig table into a static map keyed by ID. load gives OnLoaded to
 * CsvHelper.ParseCSV; OnLoaded clears dic, skips the first three rows, and reads 35 columns per
 * row. Those columns are a name, icons and a gift description, followed by twelve numbered
 * attribute/amount pairs. Each column is guarded by a length check, so short rows simply leave
 * their trailing fields at 0 or null.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class PeeragesConfig
{
    public int ID;

    public string Name;

    public int NeedExp;

    public int AwardType;

    public string MainIcon;

    public string Icon1;

    public string Icon2;

    public string Icon3;

    public string Icon4;

    public string GiftDesc;

    public int GiftID;

    public int Attr1;

    public int Num1;

    public int Attr2;

    public int Num2;

    public int Attr3;

    public int Num3;

    public int Attr4;

    public int Num4;

    public int Attr5;

    public int Num5;

    public int Attr6;

    public int Num6;

    public int Attr7;

    public int Num7;

    public int Attr8;

    public int Num8;

    public int Attr9;

    public int Num9;

    public int Attr10;

    public int Num10;

    public int Attr11;

    public int Num11;

    public int Attr12;

    public int Num12;
	public static Dictionary<int, PeeragesConfig> dic = new Dictionary<int, PeeragesConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("PeeragesConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		// Starting at 3 skips rows 0 to 2.
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			PeeragesConfig value = new PeeragesConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.ID);
		// Text columns are taken as is; an empty cell yields "", and a column past the row's end
		// leaves the field null.
		if(parse.Length > 1)
			value.Name = parse[1];
		if(parse.Length > 2 && !string.IsNullOrEmpty(parse[2]))
			int.TryParse(parse[2],out value.NeedExp);
		if(parse.Length > 3 && !string.IsNullOrEmpty(parse[3]))
			int.TryParse(parse[3],out value.AwardType);
		if(parse.Length > 4)
			value.MainIcon = parse[4];
		if(parse.Length > 5)
			value.Icon1 = parse[5];
		if(parse.Length > 6)
			value.Icon2 = parse[6];
		if(parse.Length > 7)
			value.Icon3 = parse[7];
		if(parse.Length > 8)
			value.Icon4 = parse[8];
		if(parse.Length > 9)
			value.GiftDesc = parse[9];
		// Empty or non-numeric integer cells leave the field at 0, because int.TryParse writes 0
		// when it fails.
		if(parse.Length > 10 && !string.IsNullOrEmpty(parse[10]))
			int.TryParse(parse[10],out value.GiftID);
		// Columns 11 to 34 alternate Attr and Num: Attrk comes from column 9+2k and Numk from
		// column 10+2k. For k=3 that is columns 15 and 16, and for k=12 columns 33 and 34.
		if(parse.Length > 11 && !string.IsNullOrEmpty(parse[11]))
			int.TryParse(parse[11],out value.Attr1);
		if(parse.Length > 12 && !string.IsNullOrEmpty(parse[12]))
			int.TryParse(parse[12],out value.Num1);
		if(parse.Length > 13 && !string.IsNullOrEmpty(parse[13]))
			int.TryParse(parse[13],out value.Attr2);
		if(parse.Length > 14 && !string.IsNullOrEmpty(parse[14]))
			int.TryParse(parse[14],out value.Num2);
		if(parse.Length > 15 && !string.IsNullOrEmpty(parse[15]))
			int.TryParse(parse[15],out value.Attr3);
		if(parse.Length > 16 && !string.IsNullOrEmpty(parse[16]))
			int.TryParse(parse[16],out value.Num3);
		if(parse.Length > 17 && !string.IsNullOrEmpty(parse[17]))
			int.TryParse(parse[17],out value.Attr4);
		if(parse.Length > 18 && !string.IsNullOrEmpty(parse[18]))
			int.TryParse(parse[18],out value.Num4);
		if(parse.Length > 19 && !string.IsNullOrEmpty(parse[19]))
			int.TryParse(parse[19],out value.Attr5);
		if(parse.Length > 20 && !string.IsNullOrEmpty(parse[20]))
			int.TryParse(parse[20],out value.Num5);
		if(parse.Length > 21 && !string.IsNullOrEmpty(parse[21]))
			int.TryParse(parse[21],out value.Attr6);
		if(parse.Length > 22 && !string.IsNullOrEmpty(parse[22]))
			int.TryParse(parse[22],out value.Num6);
		if(parse.Length > 23 && !string.IsNullOrEmpty(parse[23]))
			int.TryParse(parse[23],out value.Attr7);
		if(parse.Length > 24 && !string.IsNullOrEmpty(parse[24]))
			int.TryParse(parse[24],out value.Num7);
		if(parse.Length > 25 && !string.IsNullOrEmpty(parse[25]))
			int.TryParse(parse[25],out value.Attr8);
		if(parse.Length > 26 && !string.IsNullOrEmpty(parse[26]))
			int.TryParse(parse[26],out value.Num8);
		if(parse.Length > 27 && !string.IsNullOrEmpty(parse[27]))
			int.TryParse(parse[27],out value.Attr9);
		if(parse.Length > 28 && !string.IsNullOrEmpty(parse[28]))
			int.TryParse(parse[28],out value.Num9);
		if(parse.Length > 29 && !string.IsNullOrEmpty(parse[29]))
			int.TryParse(parse[29],out value.Attr10);
		if(parse.Length > 30 && !string.IsNullOrEmpty(parse[30]))
			int.TryParse(parse[30],out value.Num10);
		if(parse.Length > 31 && !string.IsNullOrEmpty(parse[31]))
			int.TryParse(parse[31],out value.Attr11);
		if(parse.Length > 32 && !string.IsNullOrEmpty(parse[32]))
			int.TryParse(parse[32],out value.Num11);
		if(parse.Length > 33 && !string.IsNullOrEmpty(parse[33]))
			int.TryParse(parse[33],out value.Attr12);
		// Num12 sits in column 34, so a row needs 35 fields to fill every pair. A row of 20 fields
		// fills through Num5 only, and pairs 6 to 12 stay 0.
		if(parse.Length > 34 && !string.IsNullOrEmpty(parse[34]))
			int.TryParse(parse[34],out value.Num12);
			// The entry is stored for every non-empty row; a repeated ID replaces the earlier row.
			dic[value.ID] = value;
		}
	}
}

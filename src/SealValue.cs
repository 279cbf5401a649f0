/*
 * Loads the "SealValue" table through CsvHelper.ParseCSV and turns each data row into a SealValue
 * record with an integer Index, a Name and one hundred integer columns, Level1 to Level100, stored
 * in the static dic keyed by Index. load starts the parse and passes OnLoaded as the callback.
 * OnLoaded empties dic first, so each call rebuilds it from the rows it is given. It skips the
 * first three rows and reads each remaining row by position. Cells that are missing, blank or not
 * integers leave their field at 0.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

/// <summary>
/// The attribute covers the instance fields only; the static dic belongs to no instance and is not
/// serialized with a record.
/// </summary>
[Serializable]
public class SealValue
{
	/// <summary>
	/// This is the key under which OnLoaded files the record in dic, read from the first column. A
	/// row whose first cell is blank or not an integer keeps 0 here and is filed under key 0.
	/// </summary>
	public int Index;
	/// <summary>
	/// Copied from the second column exactly as the row gives it. An empty cell gives an empty
	/// string, and only a row with a single cell leaves this null.
	/// </summary>
	public string Name;
	/// <summary>
	/// Level1 through Level100 map in order to column indexes 2 through 101, so LevelN is read from
	/// values[N+1]. For example, Level1 comes from values[2] and Level100 from values[101].
	/// </summary>
	public int Level1;
	public int Level2;
	public int Level3;
	public int Level4;
	public int Level5;
	public int Level6;
	public int Level7;
	public int Level8;
	public int Level9;
	public int Level10;
	public int Level11;
	public int Level12;
	public int Level13;
	public int Level14;
	public int Level15;
	public int Level16;
	public int Level17;
	public int Level18;
	public int Level19;
	public int Level20;
	public int Level21;
	public int Level22;
	public int Level23;
	public int Level24;
	/// <summary>
	/// Each level is read on its own, so a short row fills only the leading levels. A row of 27
	/// cells sets Level1 to Level25 from values[2] to values[26] and leaves Level26 to Level100 at
	/// 0.
	/// </summary>
	public int Level25;
	public int Level26;
	public int Level27;
	public int Level28;
	public int Level29;
	public int Level30;
	public int Level31;
	public int Level32;
	public int Level33;
	public int Level34;
	public int Level35;
	public int Level36;
	public int Level37;
	public int Level38;
	public int Level39;
	public int Level40;
	public int Level41;
	public int Level42;
	public int Level43;
	public int Level44;
	public int Level45;
	public int Level46;
	public int Level47;
	public int Level48;
	public int Level49;
	/// <summary>
	/// Level50 is read from values[51], so a row needs at least 52 cells for it to be set.
	/// </summary>
	public int Level50;
	public int Level51;
	public int Level52;
	public int Level53;
	public int Level54;
	public int Level55;
	public int Level56;
	public int Level57;
	public int Level58;
	public int Level59;
	public int Level60;
	public int Level61;
	public int Level62;
	public int Level63;
	public int Level64;
	public int Level65;
	public int Level66;
	public int Level67;
	public int Level68;
	public int Level69;
	public int Level70;
	public int Level71;
	public int Level72;
	public int Level73;
	public int Level74;
	public int Level75;
	public int Level76;
	public int Level77;
	public int Level78;
	public int Level79;
	public int Level80;
	public int Level81;
	public int Level82;
	public int Level83;
	public int Level84;
	public int Level85;
	public int Level86;
	public int Level87;
	public int Level88;
	public int Level89;
	public int Level90;
	public int Level91;
	public int Level92;
	public int Level93;
	public int Level94;
	public int Level95;
	public int Level96;
	public int Level97;
	public int Level98;
	public int Level99;
	/// <summary>
	/// This is the last column read; any cells after index 101 are ignored.
	/// </summary>
	public int Level100;
	/// <summary>
	/// Shared table of all records keyed by Index, filled only by OnLoaded. It stays empty until
	/// OnLoaded has run, and when the source repeats an Index, the last row with that Index is
	/// kept.
	/// </summary>
	public static Dictionary<int, SealValue> dic = new Dictionary<int, SealValue>();

	/// <summary>
	/// Asks CsvHelper to parse the table named "SealValue" and hands it OnLoaded as the callback
	/// that receives the rows; dic is filled only once OnLoaded runs.
	/// </summary>
	public static void load()
	{
		CsvHelper.ParseCSV("SealValue", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic from the parsed rows. Each row from index 3 on becomes one new SealValue whose
	/// cells are parsed column by column, and the finished record is stored under its Index.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first makes a repeated load replace the table rather than merge into it, so
		// records from an earlier load that are absent now are dropped.
		dic.Clear();
		// Starting at 3 skips the first three rows, which never become records. With fewer than
		// four rows the loop does not run and dic stays empty.
		for (int i = 3; i < rows.Count; i++)
		{
			// The row becomes a string array so each column is addressed by position; every Length
			// check below is against this array.
			string[] values = rows[i].ToArray();
			// A row with no cells is skipped outright, so it never adds a zero-keyed record.
			if(values.Length <= 0)
			{
				continue;
			}
			// A fresh record per row means fields the row lacks keep their defaults of 0 and null,
			// never values carried over from the previous row.
			SealValue temp = new SealValue();
			//Index;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				// int.TryParse without style or culture arguments uses the current culture and the
				// integer style. For example, " 7 " parses as 7, while "7.0" or "1,000" fail and
				// store 0.
				int.TryParse(values[0], out temp.Index );
			}
			//Name;
			if(values.Length > 1)
			{
				// There is no emptiness check here, so Name mirrors the cell, including an empty
				// string.
				temp.Name = values[1];
			}
			//Level1;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				// The IsNullOrEmpty guard only skips TryParse for blank cells. The field ends at 0
				// in either case, so blank and unparsable cells give the same result.
				int.TryParse(values[2], out temp.Level1 );
			}
			//Level2;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.Level2 );
			}
			//Level3;
			if(values.Length > 4 && !string.IsNullOrEmpty(values[4]))
			{
				int.TryParse(values[4], out temp.Level3 );
			}
			//Level4;
			if(values.Length > 5 && !string.IsNullOrEmpty(values[5]))
			{
				int.TryParse(values[5], out temp.Level4 );
			}
			//Level5;
			if(values.Length > 6 && !string.IsNullOrEmpty(values[6]))
			{
				int.TryParse(values[6], out temp.Level5 );
			}
			//Level6;
			if(values.Length > 7 && !string.IsNullOrEmpty(values[7]))
			{
				int.TryParse(values[7], out temp.Level6 );
			}
			//Level7;
			if(values.Length > 8 && !string.IsNullOrEmpty(values[8]))
			{
				int.TryParse(values[8], out temp.Level7 );
			}
			//Level8;
			if(values.Length > 9 && !string.IsNullOrEmpty(values[9]))
			{
				int.TryParse(values[9], out temp.Level8 );
			}
			//Level9;
			if(values.Length > 10 && !string.IsNullOrEmpty(values[10]))
			{
				int.TryParse(values[10], out temp.Level9 );
			}
			//Level10;
			if(values.Length > 11 && !string.IsNullOrEmpty(values[11]))
			{
				// Level10 reads values[11]. With a row of 12 cells this is the last level set, and
				// Level11 onward stay 0.
				int.TryParse(values[11], out temp.Level10 );
			}
			//Level11;
			if(values.Length > 12 && !string.IsNullOrEmpty(values[12]))
			{
				int.TryParse(values[12], out temp.Level11 );
			}
			//Level12;
			if(values.Length > 13 && !string.IsNullOrEmpty(values[13]))
			{
				int.TryParse(values[13], out temp.Level12 );
			}
			//Level13;
			if(values.Length > 14 && !string.IsNullOrEmpty(values[14]))
			{
				int.TryParse(values[14], out temp.Level13 );
			}
			//Level14;
			if(values.Length > 15 && !string.IsNullOrEmpty(values[15]))
			{
				int.TryParse(values[15], out temp.Level14 );
			}
			//Level15;
			if(values.Length > 16 && !string.IsNullOrEmpty(values[16]))
			{
				int.TryParse(values[16], out temp.Level15 );
			}
			//Level16;
			if(values.Length > 17 && !string.IsNullOrEmpty(values[17]))
			{
				int.TryParse(values[17], out temp.Level16 );
			}
			//Level17;
			if(values.Length > 18 && !string.IsNullOrEmpty(values[18]))
			{
				int.TryParse(values[18], out temp.Level17 );
			}
			//Level18;
			if(values.Length > 19 && !string.IsNullOrEmpty(values[19]))
			{
				int.TryParse(values[19], out temp.Level18 );
			}
			//Level19;
			if(values.Length > 20 && !string.IsNullOrEmpty(values[20]))
			{
				int.TryParse(values[20], out temp.Level19 );
			}
			//Level20;
			if(values.Length > 21 && !string.IsNullOrEmpty(values[21]))
			{
				int.TryParse(values[21], out temp.Level20 );
			}
			//Level21;
			if(values.Length > 22 && !string.IsNullOrEmpty(values[22]))
			{
				int.TryParse(values[22], out temp.Level21 );
			}
			//Level22;
			if(values.Length > 23 && !string.IsNullOrEmpty(values[23]))
			{
				int.TryParse(values[23], out temp.Level22 );
			}
			//Level23;
			if(values.Length > 24 && !string.IsNullOrEmpty(values[24]))
			{
				int.TryParse(values[24], out temp.Level23 );
			}
			//Level24;
			if(values.Length > 25 && !string.IsNullOrEmpty(values[25]))
			{
				int.TryParse(values[25], out temp.Level24 );
			}
			//Level25;
			if(values.Length > 26 && !string.IsNullOrEmpty(values[26]))
			{
				int.TryParse(values[26], out temp.Level25 );
			}
			//Level26;
			if(values.Length > 27 && !string.IsNullOrEmpty(values[27]))
			{
				int.TryParse(values[27], out temp.Level26 );
			}
			//Level27;
			if(values.Length > 28 && !string.IsNullOrEmpty(values[28]))
			{
				int.TryParse(values[28], out temp.Level27 );
			}
			//Level28;
			if(values.Length > 29 && !string.IsNullOrEmpty(values[29]))
			{
				int.TryParse(values[29], out temp.Level28 );
			}
			//Level29;
			if(values.Length > 30 && !string.IsNullOrEmpty(values[30]))
			{
				int.TryParse(values[30], out temp.Level29 );
			}
			//Level30;
			if(values.Length > 31 && !string.IsNullOrEmpty(values[31]))
			{
				int.TryParse(values[31], out temp.Level30 );
			}
			//Level31;
			if(values.Length > 32 && !string.IsNullOrEmpty(values[32]))
			{
				int.TryParse(values[32], out temp.Level31 );
			}
			//Level32;
			if(values.Length > 33 && !string.IsNullOrEmpty(values[33]))
			{
				int.TryParse(values[33], out temp.Level32 );
			}
			//Level33;
			if(values.Length > 34 && !string.IsNullOrEmpty(values[34]))
			{
				int.TryParse(values[34], out temp.Level33 );
			}
			//Level34;
			if(values.Length > 35 && !string.IsNullOrEmpty(values[35]))
			{
				int.TryParse(values[35], out temp.Level34 );
			}
			//Level35;
			if(values.Length > 36 && !string.IsNullOrEmpty(values[36]))
			{
				int.TryParse(values[36], out temp.Level35 );
			}
			//Level36;
			if(values.Length > 37 && !string.IsNullOrEmpty(values[37]))
			{
				int.TryParse(values[37], out temp.Level36 );
			}
			//Level37;
			if(values.Length > 38 && !string.IsNullOrEmpty(values[38]))
			{
				int.TryParse(values[38], out temp.Level37 );
			}
			//Level38;
			if(values.Length > 39 && !string.IsNullOrEmpty(values[39]))
			{
				int.TryParse(values[39], out temp.Level38 );
			}
			//Level39;
			if(values.Length > 40 && !string.IsNullOrEmpty(values[40]))
			{
				int.TryParse(values[40], out temp.Level39 );
			}
			//Level40;
			if(values.Length > 41 && !string.IsNullOrEmpty(values[41]))
			{
				int.TryParse(values[41], out temp.Level40 );
			}
			//Level41;
			if(values.Length > 42 && !string.IsNullOrEmpty(values[42]))
			{
				int.TryParse(values[42], out temp.Level41 );
			}
			//Level42;
			if(values.Length > 43 && !string.IsNullOrEmpty(values[43]))
			{
				int.TryParse(values[43], out temp.Level42 );
			}
			//Level43;
			if(values.Length > 44 && !string.IsNullOrEmpty(values[44]))
			{
				int.TryParse(values[44], out temp.Level43 );
			}
			//Level44;
			if(values.Length > 45 && !string.IsNullOrEmpty(values[45]))
			{
				int.TryParse(values[45], out temp.Level44 );
			}
			//Level45;
			if(values.Length > 46 && !string.IsNullOrEmpty(values[46]))
			{
				int.TryParse(values[46], out temp.Level45 );
			}
			//Level46;
			if(values.Length > 47 && !string.IsNullOrEmpty(values[47]))
			{
				int.TryParse(values[47], out temp.Level46 );
			}
			//Level47;
			if(values.Length > 48 && !string.IsNullOrEmpty(values[48]))
			{
				int.TryParse(values[48], out temp.Level47 );
			}
			//Level48;
			if(values.Length > 49 && !string.IsNullOrEmpty(values[49]))
			{
				int.TryParse(values[49], out temp.Level48 );
			}
			//Level49;
			if(values.Length > 50 && !string.IsNullOrEmpty(values[50]))
			{
				int.TryParse(values[50], out temp.Level49 );
			}
			//Level50;
			if(values.Length > 51 && !string.IsNullOrEmpty(values[51]))
			{
				int.TryParse(values[51], out temp.Level50 );
			}
			//Level51;
			if(values.Length > 52 && !string.IsNullOrEmpty(values[52]))
			{
				int.TryParse(values[52], out temp.Level51 );
			}
			//Level52;
			if(values.Length > 53 && !string.IsNullOrEmpty(values[53]))
			{
				int.TryParse(values[53], out temp.Level52 );
			}
			//Level53;
			if(values.Length > 54 && !string.IsNullOrEmpty(values[54]))
			{
				int.TryParse(values[54], out temp.Level53 );
			}
			//Level54;
			if(values.Length > 55 && !string.IsNullOrEmpty(values[55]))
			{
				int.TryParse(values[55], out temp.Level54 );
			}
			//Level55;
			if(values.Length > 56 && !string.IsNullOrEmpty(values[56]))
			{
				int.TryParse(values[56], out temp.Level55 );
			}
			//Level56;
			if(values.Length > 57 && !string.IsNullOrEmpty(values[57]))
			{
				int.TryParse(values[57], out temp.Level56 );
			}
			//Level57;
			if(values.Length > 58 && !string.IsNullOrEmpty(values[58]))
			{
				int.TryParse(values[58], out temp.Level57 );
			}
			//Level58;
			if(values.Length > 59 && !string.IsNullOrEmpty(values[59]))
			{
				int.TryParse(values[59], out temp.Level58 );
			}
			//Level59;
			if(values.Length > 60 && !string.IsNullOrEmpty(values[60]))
			{
				int.TryParse(values[60], out temp.Level59 );
			}
			//Level60;
			if(values.Length > 61 && !string.IsNullOrEmpty(values[61]))
			{
				// A negative value such as "-5" parses, because the integer style accepts a
				// leading sign. A value beyond the int range, such as "3000000000", fails and
				// gives 0.
				int.TryParse(values[61], out temp.Level60 );
			}
			//Level61;
			if(values.Length > 62 && !string.IsNullOrEmpty(values[62]))
			{
				int.TryParse(values[62], out temp.Level61 );
			}
			//Level62;
			if(values.Length > 63 && !string.IsNullOrEmpty(values[63]))
			{
				int.TryParse(values[63], out temp.Level62 );
			}
			//Level63;
			if(values.Length > 64 && !string.IsNullOrEmpty(values[64]))
			{
				int.TryParse(values[64], out temp.Level63 );
			}
			//Level64;
			if(values.Length > 65 && !string.IsNullOrEmpty(values[65]))
			{
				int.TryParse(values[65], out temp.Level64 );
			}
			//Level65;
			if(values.Length > 66 && !string.IsNullOrEmpty(values[66]))
			{
				int.TryParse(values[66], out temp.Level65 );
			}
			//Level66;
			if(values.Length > 67 && !string.IsNullOrEmpty(values[67]))
			{
				int.TryParse(values[67], out temp.Level66 );
			}
			//Level67;
			if(values.Length > 68 && !string.IsNullOrEmpty(values[68]))
			{
				int.TryParse(values[68], out temp.Level67 );
			}
			//Level68;
			if(values.Length > 69 && !string.IsNullOrEmpty(values[69]))
			{
				int.TryParse(values[69], out temp.Level68 );
			}
			//Level69;
			if(values.Length > 70 && !string.IsNullOrEmpty(values[70]))
			{
				int.TryParse(values[70], out temp.Level69 );
			}
			//Level70;
			if(values.Length > 71 && !string.IsNullOrEmpty(values[71]))
			{
				int.TryParse(values[71], out temp.Level70 );
			}
			//Level71;
			if(values.Length > 72 && !string.IsNullOrEmpty(values[72]))
			{
				int.TryParse(values[72], out temp.Level71 );
			}
			//Level72;
			if(values.Length > 73 && !string.IsNullOrEmpty(values[73]))
			{
				int.TryParse(values[73], out temp.Level72 );
			}
			//Level73;
			if(values.Length > 74 && !string.IsNullOrEmpty(values[74]))
			{
				int.TryParse(values[74], out temp.Level73 );
			}
			//Level74;
			if(values.Length > 75 && !string.IsNullOrEmpty(values[75]))
			{
				int.TryParse(values[75], out temp.Level74 );
			}
			//Level75;
			if(values.Length > 76 && !string.IsNullOrEmpty(values[76]))
			{
				int.TryParse(values[76], out temp.Level75 );
			}
			//Level76;
			if(values.Length > 77 && !string.IsNullOrEmpty(values[77]))
			{
				int.TryParse(values[77], out temp.Level76 );
			}
			//Level77;
			if(values.Length > 78 && !string.IsNullOrEmpty(values[78]))
			{
				int.TryParse(values[78], out temp.Level77 );
			}
			//Level78;
			if(values.Length > 79 && !string.IsNullOrEmpty(values[79]))
			{
				int.TryParse(values[79], out temp.Level78 );
			}
			//Level79;
			if(values.Length > 80 && !string.IsNullOrEmpty(values[80]))
			{
				int.TryParse(values[80], out temp.Level79 );
			}
			//Level80;
			if(values.Length > 81 && !string.IsNullOrEmpty(values[81]))
			{
				int.TryParse(values[81], out temp.Level80 );
			}
			//Level81;
			if(values.Length > 82 && !string.IsNullOrEmpty(values[82]))
			{
				int.TryParse(values[82], out temp.Level81 );
			}
			//Level82;
			if(values.Length > 83 && !string.IsNullOrEmpty(values[83]))
			{
				int.TryParse(values[83], out temp.Level82 );
			}
			//Level83;
			if(values.Length > 84 && !string.IsNullOrEmpty(values[84]))
			{
				int.TryParse(values[84], out temp.Level83 );
			}
			//Level84;
			if(values.Length > 85 && !string.IsNullOrEmpty(values[85]))
			{
				int.TryParse(values[85], out temp.Level84 );
			}
			//Level85;
			if(values.Length > 86 && !string.IsNullOrEmpty(values[86]))
			{
				int.TryParse(values[86], out temp.Level85 );
			}
			//Level86;
			if(values.Length > 87 && !string.IsNullOrEmpty(values[87]))
			{
				int.TryParse(values[87], out temp.Level86 );
			}
			//Level87;
			if(values.Length > 88 && !string.IsNullOrEmpty(values[88]))
			{
				int.TryParse(values[88], out temp.Level87 );
			}
			//Level88;
			if(values.Length > 89 && !string.IsNullOrEmpty(values[89]))
			{
				int.TryParse(values[89], out temp.Level88 );
			}
			//Level89;
			if(values.Length > 90 && !string.IsNullOrEmpty(values[90]))
			{
				int.TryParse(values[90], out temp.Level89 );
			}
			//Level90;
			if(values.Length > 91 && !string.IsNullOrEmpty(values[91]))
			{
				int.TryParse(values[91], out temp.Level90 );
			}
			//Level91;
			if(values.Length > 92 && !string.IsNullOrEmpty(values[92]))
			{
				int.TryParse(values[92], out temp.Level91 );
			}
			//Level92;
			if(values.Length > 93 && !string.IsNullOrEmpty(values[93]))
			{
				int.TryParse(values[93], out temp.Level92 );
			}
			//Level93;
			if(values.Length > 94 && !string.IsNullOrEmpty(values[94]))
			{
				int.TryParse(values[94], out temp.Level93 );
			}
			//Level94;
			if(values.Length > 95 && !string.IsNullOrEmpty(values[95]))
			{
				int.TryParse(values[95], out temp.Level94 );
			}
			//Level95;
			if(values.Length > 96 && !string.IsNullOrEmpty(values[96]))
			{
				int.TryParse(values[96], out temp.Level95 );
			}
			//Level96;
			if(values.Length > 97 && !string.IsNullOrEmpty(values[97]))
			{
				int.TryParse(values[97], out temp.Level96 );
			}
			//Level97;
			if(values.Length > 98 && !string.IsNullOrEmpty(values[98]))
			{
				int.TryParse(values[98], out temp.Level97 );
			}
			//Level98;
			if(values.Length > 99 && !string.IsNullOrEmpty(values[99]))
			{
				int.TryParse(values[99], out temp.Level98 );
			}
			//Level99;
			if(values.Length > 100 && !string.IsNullOrEmpty(values[100]))
			{
				// Level99 pairs the test Length > 100 with values[100]; the test and the index
				// must move together, or a level is skipped or an IndexOutOfRangeException is
				// thrown.
				int.TryParse(values[100], out temp.Level99 );
			}
			//Level100;
			if(values.Length > 101 && !string.IsNullOrEmpty(values[101]))
			{
				// A row must have at least 102 cells for Level100 to be read.
				int.TryParse(values[101], out temp.Level100 );
			}

			// The indexer overwrites rather than throws on a repeated key, so the last row with a
			// given Index wins. For example, two rows with Index 4 leave only the later one in
			// dic.
			dic[temp.Index] = temp;
		}
	}
}

/*
 * Loads the ItemValue sheet into a static lookup. load asks CsvHelper to parse the named resource
 * and hands it OnLoaded as the callback. OnLoaded turns each data row into an ItemValue and files
 * it in dic under its Index. Each row gives an integer key, a name, MinUp and MaxUp, then one
 * integer per level from Level1 to Level100, all read from fixed column positions. dic has entries
 * only after OnLoaded has run, and every call to OnLoaded rebuilds it. Cells that are blank,
 * missing or not integers all come out as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


/// <summary>
/// Marked serializable so Unity can serialize an instance's public fields. The static dic is not
/// part of that, because Unity does not serialize static fields.
/// </summary>
[System.Serializable]
public class ItemValue
{
	/// <summary>
	/// Maps Index to the row parsed for it and is shared process-wide. It stays empty until
	/// OnLoaded runs. A reload creates new objects, so an ItemValue obtained before the reload is
	/// not updated.
	/// </summary>
	public static Dictionary<int,ItemValue> dic = new Dictionary<int,ItemValue>();
		
	/// <summary>
	/// Leaves every int at 0 and Name null, and OnLoaded relies on these defaults for any cell it
	/// skips.
	/// </summary>
	public ItemValue()
	{	
	}
	
	/// <summary>
	/// Fields map onto columns in order: Index is column 0, Name 1, MinUp 2, MaxUp 3, and LevelN is
	/// column N + 3, so Level1 is column 4 and Level100 is column 103. Inserting a column in the
	/// sheet shifts every later field, and each index literal in OnLoaded has to move with it.
	/// </summary>
	public int Index;	public string Name;	public int MinUp;	public int MaxUp;	public int Level1;	public int Level2;	public int Level3;	public int Level4;	public int Level5;	public int Level6;	public int Level7;	public int Level8;	public int Level9;	public int Level10;	public int Level11;	public int Level12;	public int Level13;	public int Level14;	public int Level15;	public int Level16;	public int Level17;	public int Level18;	public int Level19;	public int Level20;	public int Level21;	public int Level22;	public int Level23;	public int Level24;	public int Level25;	public int Level26;	public int Level27;	public int Level28;	public int Level29;	public int Level30;	public int Level31;	public int Level32;	public int Level33;	public int Level34;	public int Level35;	public int Level36;	public int Level37;	public int Level38;	public int Level39;	public int Level40;	public int Level41;	public int Level42;	public int Level43;	public int Level44;	public int Level45;	public int Level46;	public int Level47;	public int Level48;	public int Level49;	public int Level50;	public int Level51;	public int Level52;	public int Level53;	public int Level54;	public int Level55;	public int Level56;	public int Level57;	public int Level58;	public int Level59;	public int Level60;	public int Level61;	public int Level62;	public int Level63;	public int Level64;	public int Level65;	public int Level66;	public int Level67;	public int Level68;	public int Level69;	public int Level70;	public int Level71;	public int Level72;	public int Level73;	public int Level74;	public int Level75;	public int Level76;	public int Level77;	public int Level78;	public int Level79;	public int Level80;	public int Level81;	public int Level82;	public int Level83;	public int Level84;	public int Level85;	public int Level86;	public int Level87;	public int Level88;	public int Level89;	public int Level90;	public int Level91;	public int Level92;	public int Level93;	public int Level94;	public int Level95;	public int Level96;	public int Level97;	public int Level98;	public int Level99;	public int Level100;
    
	public static void load()
	{
		// Names the ItemValue sheet to CsvHelper and gives it OnLoaded to call with the parsed
		// rows.
		CsvHelper.ParseCSV("ItemValue", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	/// <summary>
	/// Public, so rows can also be passed in directly without going through load.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing first means a reload replaces the table, so keys that appear only in an earlier
		// load do not survive.
		dic.Clear();
		// Rows 0 to 2 are never read as records. A sheet with three or fewer rows leaves dic
		// empty; with 10 rows, indices 3 to 9 give at most 7 entries.
		for(int i=3; i<rows.Count; i++){
			// array.Length is this row's own cell count, which may be shorter than the full column
			// set, and every field check below compares against it.
			string[] array = rows[i].ToArray();
			// A row with no cells adds nothing. A row whose cells are all blank is not skipped and
			// is stored under key 0.
			if (array.Length <= 0)
				continue;
			
			// Each row gets a new object, so entries never share state, and any field not set
			// below keeps its constructor default.
			ItemValue item = new ItemValue();
			{
				// Index becomes the dictionary key. A blank, missing or non-integer cell leaves it
				// 0, so all such rows share key 0 and only the last of them is kept.
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.Index ) ;
}{
				// Name is copied without the empty check. A blank cell gives an empty string,
				// while a row too short to reach column 1 leaves Name null.
				if( array.Length > 1)
				item.Name = (array[1]) ;
}{
				// int.TryParse sets its out field to 0 when it fails, so text such as 1.5, 1,000
				// or a number above int.MaxValue stores 0 and no error is reported.
				if( array.Length > 2 && !String.IsNullOrEmpty(array[2]))
				int.TryParse( array[ 2], out  item.MinUp ) ;
}{
				// MaxUp is parsed on its own, and nothing here compares it with MinUp.
				if( array.Length > 3 && !String.IsNullOrEmpty(array[3]))
				int.TryParse( array[ 3], out  item.MaxUp ) ;
}{
				// Level1 reads column 4. From here on each LevelN reads column N + 3, and the
				// length check uses that same column number.
				if( array.Length > 4 && !String.IsNullOrEmpty(array[4]))
				int.TryParse( array[ 4], out  item.Level1 ) ;
}{
				if( array.Length > 5 && !String.IsNullOrEmpty(array[5]))
				int.TryParse( array[ 5], out  item.Level2 ) ;
}{
				if( array.Length > 6 && !String.IsNullOrEmpty(array[6]))
				int.TryParse( array[ 6], out  item.Level3 ) ;
}{
				if( array.Length > 7 && !String.IsNullOrEmpty(array[7]))
				int.TryParse( array[ 7], out  item.Level4 ) ;
}{
				// This int.TryParse overload allows surrounding whitespace and a leading sign, so
				// cells like " 12" or "-3" load as 12 and -3.
				if( array.Length > 8 && !String.IsNullOrEmpty(array[8]))
				int.TryParse( array[ 8], out  item.Level5 ) ;
}{
				if( array.Length > 9 && !String.IsNullOrEmpty(array[9]))
				int.TryParse( array[ 9], out  item.Level6 ) ;
}{
				if( array.Length > 10 && !String.IsNullOrEmpty(array[10]))
				int.TryParse( array[ 10], out  item.Level7 ) ;
}{
				if( array.Length > 11 && !String.IsNullOrEmpty(array[11]))
				int.TryParse( array[ 11], out  item.Level8 ) ;
}{
				if( array.Length > 12 && !String.IsNullOrEmpty(array[12]))
				int.TryParse( array[ 12], out  item.Level9 ) ;
}{
				// Level10 comes from column 13 (10 + 3). A row of 14 cells fills Level1 to Level10
				// and leaves Level11 onward at 0.
				if( array.Length > 13 && !String.IsNullOrEmpty(array[13]))
				int.TryParse( array[ 13], out  item.Level10 ) ;
}{
				if( array.Length > 14 && !String.IsNullOrEmpty(array[14]))
				int.TryParse( array[ 14], out  item.Level11 ) ;
}{
				if( array.Length > 15 && !String.IsNullOrEmpty(array[15]))
				int.TryParse( array[ 15], out  item.Level12 ) ;
}{
				if( array.Length > 16 && !String.IsNullOrEmpty(array[16]))
				int.TryParse( array[ 16], out  item.Level13 ) ;
}{
				if( array.Length > 17 && !String.IsNullOrEmpty(array[17]))
				int.TryParse( array[ 17], out  item.Level14 ) ;
}{
				if( array.Length > 18 && !String.IsNullOrEmpty(array[18]))
				int.TryParse( array[ 18], out  item.Level15 ) ;
}{
				if( array.Length > 19 && !String.IsNullOrEmpty(array[19]))
				int.TryParse( array[ 19], out  item.Level16 ) ;
}{
				if( array.Length > 20 && !String.IsNullOrEmpty(array[20]))
				int.TryParse( array[ 20], out  item.Level17 ) ;
}{
				if( array.Length > 21 && !String.IsNullOrEmpty(array[21]))
				int.TryParse( array[ 21], out  item.Level18 ) ;
}{
				if( array.Length > 22 && !String.IsNullOrEmpty(array[22]))
				int.TryParse( array[ 22], out  item.Level19 ) ;
}{
				// Level20 is column 23. Each block is self-contained, so a cell that fails to
				// parse never stops the columns after it from being read.
				if( array.Length > 23 && !String.IsNullOrEmpty(array[23]))
				int.TryParse( array[ 23], out  item.Level20 ) ;
}{
				if( array.Length > 24 && !String.IsNullOrEmpty(array[24]))
				int.TryParse( array[ 24], out  item.Level21 ) ;
}{
				if( array.Length > 25 && !String.IsNullOrEmpty(array[25]))
				int.TryParse( array[ 25], out  item.Level22 ) ;
}{
				if( array.Length > 26 && !String.IsNullOrEmpty(array[26]))
				int.TryParse( array[ 26], out  item.Level23 ) ;
}{
				if( array.Length > 27 && !String.IsNullOrEmpty(array[27]))
				int.TryParse( array[ 27], out  item.Level24 ) ;
}{
				if( array.Length > 28 && !String.IsNullOrEmpty(array[28]))
				int.TryParse( array[ 28], out  item.Level25 ) ;
}{
				if( array.Length > 29 && !String.IsNullOrEmpty(array[29]))
				int.TryParse( array[ 29], out  item.Level26 ) ;
}{
				if( array.Length > 30 && !String.IsNullOrEmpty(array[30]))
				int.TryParse( array[ 30], out  item.Level27 ) ;
}{
				if( array.Length > 31 && !String.IsNullOrEmpty(array[31]))
				int.TryParse( array[ 31], out  item.Level28 ) ;
}{
				if( array.Length > 32 && !String.IsNullOrEmpty(array[32]))
				int.TryParse( array[ 32], out  item.Level29 ) ;
}{
				// Level30 is column 33. A cell holding 0 and a blank cell both give 0, so the
				// loaded data cannot tell a real zero from an empty cell.
				if( array.Length > 33 && !String.IsNullOrEmpty(array[33]))
				int.TryParse( array[ 33], out  item.Level30 ) ;
}{
				if( array.Length > 34 && !String.IsNullOrEmpty(array[34]))
				int.TryParse( array[ 34], out  item.Level31 ) ;
}{
				if( array.Length > 35 && !String.IsNullOrEmpty(array[35]))
				int.TryParse( array[ 35], out  item.Level32 ) ;
}{
				if( array.Length > 36 && !String.IsNullOrEmpty(array[36]))
				int.TryParse( array[ 36], out  item.Level33 ) ;
}{
				if( array.Length > 37 && !String.IsNullOrEmpty(array[37]))
				int.TryParse( array[ 37], out  item.Level34 ) ;
}{
				if( array.Length > 38 && !String.IsNullOrEmpty(array[38]))
				int.TryParse( array[ 38], out  item.Level35 ) ;
}{
				if( array.Length > 39 && !String.IsNullOrEmpty(array[39]))
				int.TryParse( array[ 39], out  item.Level36 ) ;
}{
				if( array.Length > 40 && !String.IsNullOrEmpty(array[40]))
				int.TryParse( array[ 40], out  item.Level37 ) ;
}{
				if( array.Length > 41 && !String.IsNullOrEmpty(array[41]))
				int.TryParse( array[ 41], out  item.Level38 ) ;
}{
				if( array.Length > 42 && !String.IsNullOrEmpty(array[42]))
				int.TryParse( array[ 42], out  item.Level39 ) ;
}{
				// Level40 is column 43. The check array.Length > 43 needs at least 44 cells, one
				// more than the column number, because indices start at 0.
				if( array.Length > 43 && !String.IsNullOrEmpty(array[43]))
				int.TryParse( array[ 43], out  item.Level40 ) ;
}{
				if( array.Length > 44 && !String.IsNullOrEmpty(array[44]))
				int.TryParse( array[ 44], out  item.Level41 ) ;
}{
				if( array.Length > 45 && !String.IsNullOrEmpty(array[45]))
				int.TryParse( array[ 45], out  item.Level42 ) ;
}{
				if( array.Length > 46 && !String.IsNullOrEmpty(array[46]))
				int.TryParse( array[ 46], out  item.Level43 ) ;
}{
				if( array.Length > 47 && !String.IsNullOrEmpty(array[47]))
				int.TryParse( array[ 47], out  item.Level44 ) ;
}{
				if( array.Length > 48 && !String.IsNullOrEmpty(array[48]))
				int.TryParse( array[ 48], out  item.Level45 ) ;
}{
				if( array.Length > 49 && !String.IsNullOrEmpty(array[49]))
				int.TryParse( array[ 49], out  item.Level46 ) ;
}{
				if( array.Length > 50 && !String.IsNullOrEmpty(array[50]))
				int.TryParse( array[ 50], out  item.Level47 ) ;
}{
				if( array.Length > 51 && !String.IsNullOrEmpty(array[51]))
				int.TryParse( array[ 51], out  item.Level48 ) ;
}{
				if( array.Length > 52 && !String.IsNullOrEmpty(array[52]))
				int.TryParse( array[ 52], out  item.Level49 ) ;
}{
				// Level50 is column 53. In a row of exactly 54 cells it is the last level filled,
				// and Level51 to Level100 stay 0.
				if( array.Length > 53 && !String.IsNullOrEmpty(array[53]))
				int.TryParse( array[ 53], out  item.Level50 ) ;
}{
				if( array.Length > 54 && !String.IsNullOrEmpty(array[54]))
				int.TryParse( array[ 54], out  item.Level51 ) ;
}{
				if( array.Length > 55 && !String.IsNullOrEmpty(array[55]))
				int.TryParse( array[ 55], out  item.Level52 ) ;
}{
				if( array.Length > 56 && !String.IsNullOrEmpty(array[56]))
				int.TryParse( array[ 56], out  item.Level53 ) ;
}{
				if( array.Length > 57 && !String.IsNullOrEmpty(array[57]))
				int.TryParse( array[ 57], out  item.Level54 ) ;
}{
				if( array.Length > 58 && !String.IsNullOrEmpty(array[58]))
				int.TryParse( array[ 58], out  item.Level55 ) ;
}{
				if( array.Length > 59 && !String.IsNullOrEmpty(array[59]))
				int.TryParse( array[ 59], out  item.Level56 ) ;
}{
				if( array.Length > 60 && !String.IsNullOrEmpty(array[60]))
				int.TryParse( array[ 60], out  item.Level57 ) ;
}{
				if( array.Length > 61 && !String.IsNullOrEmpty(array[61]))
				int.TryParse( array[ 61], out  item.Level58 ) ;
}{
				if( array.Length > 62 && !String.IsNullOrEmpty(array[62]))
				int.TryParse( array[ 62], out  item.Level59 ) ;
}{
				if( array.Length > 63 && !String.IsNullOrEmpty(array[63]))
				int.TryParse( array[ 63], out  item.Level60 ) ;
}{
				if( array.Length > 64 && !String.IsNullOrEmpty(array[64]))
				int.TryParse( array[ 64], out  item.Level61 ) ;
}{
				if( array.Length > 65 && !String.IsNullOrEmpty(array[65]))
				int.TryParse( array[ 65], out  item.Level62 ) ;
}{
				if( array.Length > 66 && !String.IsNullOrEmpty(array[66]))
				int.TryParse( array[ 66], out  item.Level63 ) ;
}{
				if( array.Length > 67 && !String.IsNullOrEmpty(array[67]))
				int.TryParse( array[ 67], out  item.Level64 ) ;
}{
				if( array.Length > 68 && !String.IsNullOrEmpty(array[68]))
				int.TryParse( array[ 68], out  item.Level65 ) ;
}{
				if( array.Length > 69 && !String.IsNullOrEmpty(array[69]))
				int.TryParse( array[ 69], out  item.Level66 ) ;
}{
				if( array.Length > 70 && !String.IsNullOrEmpty(array[70]))
				int.TryParse( array[ 70], out  item.Level67 ) ;
}{
				if( array.Length > 71 && !String.IsNullOrEmpty(array[71]))
				int.TryParse( array[ 71], out  item.Level68 ) ;
}{
				if( array.Length > 72 && !String.IsNullOrEmpty(array[72]))
				int.TryParse( array[ 72], out  item.Level69 ) ;
}{
				// Level70 is column 73. The overload used takes no format provider, so sign
				// symbols follow the current culture.
				if( array.Length > 73 && !String.IsNullOrEmpty(array[73]))
				int.TryParse( array[ 73], out  item.Level70 ) ;
}{
				if( array.Length > 74 && !String.IsNullOrEmpty(array[74]))
				int.TryParse( array[ 74], out  item.Level71 ) ;
}{
				if( array.Length > 75 && !String.IsNullOrEmpty(array[75]))
				int.TryParse( array[ 75], out  item.Level72 ) ;
}{
				if( array.Length > 76 && !String.IsNullOrEmpty(array[76]))
				int.TryParse( array[ 76], out  item.Level73 ) ;
}{
				if( array.Length > 77 && !String.IsNullOrEmpty(array[77]))
				int.TryParse( array[ 77], out  item.Level74 ) ;
}{
				if( array.Length > 78 && !String.IsNullOrEmpty(array[78]))
				int.TryParse( array[ 78], out  item.Level75 ) ;
}{
				if( array.Length > 79 && !String.IsNullOrEmpty(array[79]))
				int.TryParse( array[ 79], out  item.Level76 ) ;
}{
				if( array.Length > 80 && !String.IsNullOrEmpty(array[80]))
				int.TryParse( array[ 80], out  item.Level77 ) ;
}{
				if( array.Length > 81 && !String.IsNullOrEmpty(array[81]))
				int.TryParse( array[ 81], out  item.Level78 ) ;
}{
				if( array.Length > 82 && !String.IsNullOrEmpty(array[82]))
				int.TryParse( array[ 82], out  item.Level79 ) ;
}{
				// Level80 is column 83. A value outside the int range, such as 3000000000, fails
				// to parse and becomes 0 rather than being clamped.
				if( array.Length > 83 && !String.IsNullOrEmpty(array[83]))
				int.TryParse( array[ 83], out  item.Level80 ) ;
}{
				if( array.Length > 84 && !String.IsNullOrEmpty(array[84]))
				int.TryParse( array[ 84], out  item.Level81 ) ;
}{
				if( array.Length > 85 && !String.IsNullOrEmpty(array[85]))
				int.TryParse( array[ 85], out  item.Level82 ) ;
}{
				if( array.Length > 86 && !String.IsNullOrEmpty(array[86]))
				int.TryParse( array[ 86], out  item.Level83 ) ;
}{
				if( array.Length > 87 && !String.IsNullOrEmpty(array[87]))
				int.TryParse( array[ 87], out  item.Level84 ) ;
}{
				if( array.Length > 88 && !String.IsNullOrEmpty(array[88]))
				int.TryParse( array[ 88], out  item.Level85 ) ;
}{
				if( array.Length > 89 && !String.IsNullOrEmpty(array[89]))
				int.TryParse( array[ 89], out  item.Level86 ) ;
}{
				if( array.Length > 90 && !String.IsNullOrEmpty(array[90]))
				int.TryParse( array[ 90], out  item.Level87 ) ;
}{
				if( array.Length > 91 && !String.IsNullOrEmpty(array[91]))
				int.TryParse( array[ 91], out  item.Level88 ) ;
}{
				if( array.Length > 92 && !String.IsNullOrEmpty(array[92]))
				int.TryParse( array[ 92], out  item.Level89 ) ;
}{
				if( array.Length > 93 && !String.IsNullOrEmpty(array[93]))
				int.TryParse( array[ 93], out  item.Level90 ) ;
}{
				if( array.Length > 94 && !String.IsNullOrEmpty(array[94]))
				int.TryParse( array[ 94], out  item.Level91 ) ;
}{
				if( array.Length > 95 && !String.IsNullOrEmpty(array[95]))
				int.TryParse( array[ 95], out  item.Level92 ) ;
}{
				if( array.Length > 96 && !String.IsNullOrEmpty(array[96]))
				int.TryParse( array[ 96], out  item.Level93 ) ;
}{
				if( array.Length > 97 && !String.IsNullOrEmpty(array[97]))
				int.TryParse( array[ 97], out  item.Level94 ) ;
}{
				if( array.Length > 98 && !String.IsNullOrEmpty(array[98]))
				int.TryParse( array[ 98], out  item.Level95 ) ;
}{
				if( array.Length > 99 && !String.IsNullOrEmpty(array[99]))
				int.TryParse( array[ 99], out  item.Level96 ) ;
}{
				if( array.Length > 100 && !String.IsNullOrEmpty(array[100]))
				int.TryParse( array[ 100], out  item.Level97 ) ;
}{
				if( array.Length > 101 && !String.IsNullOrEmpty(array[101]))
				int.TryParse( array[ 101], out  item.Level98 ) ;
}{
				if( array.Length > 102 && !String.IsNullOrEmpty(array[102]))
				int.TryParse( array[ 102], out  item.Level99 ) ;
}{
				// Level100 is the last field and reads column 103, so a row needs 104 cells to set
				// every level. Cells after column 103 are never read.
				if( array.Length > 103 && !String.IsNullOrEmpty(array[103]))
				int.TryParse( array[ 103], out  item.Level100 ) ;


}			
			// Uses the indexer rather than Add, so a repeated Index does not throw and the later
			// row replaces the earlier one. For example, two rows with Index 5 leave only the
			// second in dic[5].
			dic[item.Index] = item;
		}
	}
	
}

/*
 * Turns CSV game tables into static in-memory lookups, one class per table, each class also being
 * the record type for one row. A caller runs a class's load, which gives the table name and that
 * class's OnLoaded to CsvHelper.ParseCSV. OnLoaded receives the parsed rows, skips the first
 * three, turns each remaining row into one record by column position, and stores it in the class's
 * static dic. Cells are read defensively: a missing or empty cell leaves the field at its default,
 * and text that will not parse becomes 0. All but Message key dic by the first column, where a
 * later row with the same key replaces an earlier one.
 */
using System.Collections.Generic;
using System.Globalization;
using CSVHelper;

/// <summary>
/// One recipe row from the MakeItem table: columns 0 to 9 map to the fields in declaration order,
/// and columns 3 to 8 hold three ingredient ID and count pairs.
/// </summary>
[System.Serializable]
public class MakeItem 
{
	public int RecipeID;
	public int RecipeType;
	public int MakeItemID;
	public int NeedItem1ID;
	public int NeedItem1Count;
	public int NeedItem2ID;
	public int NeedItem2Count;
	public int NeedItem3ID;
	public int NeedItem3Count;
	public int OpenLevel;

	/// <summary>
	/// Recipes keyed by RecipeID, the value in column 0. It is static, so every caller shares one
	/// copy, and OnLoaded is what fills it.
	/// </summary>
	public static Dictionary<int, MakeItem> dic = new Dictionary<int, MakeItem>();

	// 读取数据
	public static void load()
	{
		// The table name must match the CSV resource the helper looks up. OnLoaded is passed as
		// the callback, so dic has contents only after the helper has invoked it.
		CSVHelper.CsvHelper.ParseCSV( "MakeItem", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing first means that running OnLoaded again rebuilds the map from the new rows
		// alone, so recipes removed from the table do not linger.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// The loop begins at index 3, so the first three rows never become records; a table
			// with three or fewer rows leaves dic empty.
			string[] splits = rows[row_i].ToArray();
			// A row with no cells is skipped. A row with fewer cells than columns still loads, and
			// its missing trailing fields stay at 0.
			if(splits.Length <= 0) { continue;}

			MakeItem rd = new MakeItem();

			// A cell is parsed only if its column exists and it is non-empty. int.TryParse accepts
			// a leading sign and surrounding spaces, but text like "1.5" or "abc" fails and sets
			// the field to 0, so a bad cell reads silently as 0 rather than raising an error.
			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.RecipeID);
			}
			if(splits.Length > 1 && !string.IsNullOrEmpty(splits[1])) 
			{
				int.TryParse(splits[1], out rd.RecipeType);
			}
			if(splits.Length > 2 && !string.IsNullOrEmpty(splits[2])) 
			{
				int.TryParse(splits[2], out rd.MakeItemID);
			}
			if(splits.Length > 3 && !string.IsNullOrEmpty(splits[3])) 
			{
				int.TryParse(splits[3], out rd.NeedItem1ID);
			}
			if(splits.Length > 4 && !string.IsNullOrEmpty(splits[4])) 
			{
				int.TryParse(splits[4], out rd.NeedItem1Count);
			}
			if(splits.Length > 5 && !string.IsNullOrEmpty(splits[5])) 
			{
				int.TryParse(splits[5], out rd.NeedItem2ID);
			}
			if(splits.Length > 6 && !string.IsNullOrEmpty(splits[6])) 
			{
				int.TryParse(splits[6], out rd.NeedItem2Count);
			}
			if(splits.Length > 7 && !string.IsNullOrEmpty(splits[7])) 
			{
				int.TryParse(splits[7], out rd.NeedItem3ID);
			}
			if(splits.Length > 8 && !string.IsNullOrEmpty(splits[8])) 
			{
				int.TryParse(splits[8], out rd.NeedItem3Count);
			}
			if(splits.Length > 9 && !string.IsNullOrEmpty(splits[9])) 
			{
				int.TryParse(splits[9], out rd.OpenLevel);
			}
			// Storing by indexer means a later row with the same RecipeID overwrites an earlier
			// one: two rows with ID 101 leave only the second. A row whose ID cell is empty or
			// unparsable is stored under key 0.
			dic[rd.RecipeID] = rd;
		}
	}
}
/// <summary>
/// One row from the Message table: two integer type columns and a string in column 2.
/// </summary>
[System.Serializable]
public class Message 
{
	public int nMsgType;
	public int nSmallType;
	public string strKey;

	/// <summary>
	/// Two-level map: the outer key is nMsgType from column 0, the inner key nSmallType from column
	/// 1. Reading dic[a][b] throws KeyNotFoundException when either level is absent, so lookups of
	/// uncertain pairs need TryGetValue at both levels.
	/// </summary>
	public static Dictionary<int, Dictionary<int, Message>> dic = new Dictionary<int, Dictionary<int, Message>>();

	// 读取数据
	public static void load()
	{
		// Same pattern as the other tables: the helper parses the "Message" table and hands its
		// rows to OnLoaded.
		CSVHelper.CsvHelper.ParseCSV( "Message", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing drops every outer entry, so inner maps from an earlier load are discarded along
		// with them.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// Rows 0 to 2 are skipped here as in the other tables; data starts at index 3.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			Message rd = new Message();

			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.nMsgType);
			}
			if(splits.Length > 1 && !string.IsNullOrEmpty(splits[1])) 
			{
				int.TryParse(splits[1], out rd.nSmallType);
			}
			// strKey is copied as-is, so an empty cell yields an empty string, while a row too
			// short to have column 2 leaves strKey null.
			if(splits.Length > 2) 
			{
				rd.strKey = splits[2];
			}
			// The first row seen for a given nMsgType creates that type's inner map and stores
			// itself in it.
			Dictionary<int, Message> dicSecond;
			if (!dic.TryGetValue(rd.nMsgType, out dicSecond))
			{
				dicSecond = new Dictionary<int, Message>();
				dicSecond.Add(rd.nSmallType,rd);
				dic.Add(rd.nMsgType, dicSecond);
			} 
			else
			{
				Message messageTemp;
				// For a repeated type and small-type pair the first row wins and later ones are
				// dropped, the reverse of the other tables. Example: rows (1, 2, "a") then (1, 2,
				// "b") leave dic[1][2].strKey as "a".
				if (!dicSecond.TryGetValue(rd.nSmallType, out messageTemp))
				{
					dicSecond.Add(rd.nSmallType,rd);
				}
			}
		}
	}
}
/// <summary>
/// One row from the MineConfig table: eight integer columns, 0 to 7, in declaration order.
/// </summary>
[System.Serializable]
public class MineConfig
{
	public int ID;
	public int MinLv;
	public int MaxLv;
	public int BeginPageNum;
	public int CreateCoefficient;
	public int Low;
	public int Medium;
	public int High;

	/// <summary>
	/// Rows keyed by ID from column 0, shared by every caller.
	/// </summary>
	public static Dictionary<int, MineConfig> dic = new Dictionary<int, MineConfig>();

	// 读取数据
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "MineConfig", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing first makes each OnLoaded call a full rebuild from the supplied rows.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// Data rows start at index 3; the first three rows are never read as records.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			MineConfig rd = new MineConfig();

			// Empty or missing cells leave the field at 0, and unparsable text also ends as 0, so
			// MinLv and MaxLv are both 0 for a row that lacks them.
			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.ID);
			}
			if(splits.Length > 1 && !string.IsNullOrEmpty(splits[1])) 
			{
				int.TryParse(splits[1], out rd.MinLv);
			}
			if(splits.Length > 2 && !string.IsNullOrEmpty(splits[2])) 
			{
				int.TryParse(splits[2], out rd.MaxLv);
			}
			if(splits.Length > 3 && !string.IsNullOrEmpty(splits[3])) 
			{
				int.TryParse(splits[3], out rd.BeginPageNum);
			}
			if(splits.Length > 4 && !string.IsNullOrEmpty(splits[4])) 
			{
				int.TryParse(splits[4], out rd.CreateCoefficient);
			}
			if(splits.Length > 5 && !string.IsNullOrEmpty(splits[5])) 
			{
				int.TryParse(splits[5], out rd.Low);
			}
			if(splits.Length > 6 && !string.IsNullOrEmpty(splits[6])) 
			{
				int.TryParse(splits[6], out rd.Medium);
			}
			if(splits.Length > 7 && !string.IsNullOrEmpty(splits[7])) 
			{
				int.TryParse(splits[7], out rd.High);
			}
			// A later row with the same ID replaces the earlier one; an empty or bad ID cell files
			// the row under 0.
			dic[rd.ID] = rd;
		}
	}
}
/// <summary>
/// One row from the MissionConfig table: 21 columns, 0 to 20, mixing integers, strings and integer
/// lists in declaration order.
/// </summary>
[System.Serializable]
public class MissionConfig 
{
	public int MissionID;
	public int MissionType;
	public int MissionGroupID;
	public string MissionGroupIcon;
	public string MissionGroupName;
	public string MissionGroupContent;
	public int[] MissionGroupOpen;
	public int MissionGroupOpenType;
	public int MissionGroupOpenPram;
	public int MissionCompleteType;
	public int MissionCompletePram1;
	public int MissionCompletePramType1;
	public int MissionCompletePram2;
	public int MissionCompletePramType2;
	public string MissionUncomplete;
	public string MissionCompleteButton;
	public int MissionCompleteOpenFrameID1;
	public int MissionCompleteOpenFrameID2;
	public int[] MissionCompletePrizeID;
	public int[] MissionCompletePrizeNum;
	public int MissionCompleteEXP;

	/// <summary>
	/// Missions keyed by MissionID from column 0.
	/// </summary>
	public static Dictionary<int, MissionConfig> dic = new Dictionary<int, MissionConfig>();

	// 读取数据
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "MissionConfig", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing first means a reload keeps only the missions in the new rows.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// Reading begins at index 3, skipping the first three rows.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			MissionConfig rd = new MissionConfig();

			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.MissionID);
			}
			if(splits.Length > 1 && !string.IsNullOrEmpty(splits[1])) 
			{
				int.TryParse(splits[1], out rd.MissionType);
			}
			if(splits.Length > 2 && !string.IsNullOrEmpty(splits[2])) 
			{
				int.TryParse(splits[2], out rd.MissionGroupID);
			}
			// String columns are copied without an emptiness check: an empty cell gives an empty
			// string, but a row too short for the column leaves the field null, so callers see two
			// different "no value" states.
			if(splits.Length > 3) 
			{
				rd.MissionGroupIcon = splits[3];
			}
			if(splits.Length > 4) 
			{
				rd.MissionGroupName = splits[4];
			}
			if(splits.Length > 5) 
			{
				rd.MissionGroupContent = splits[5];
			}
			if(splits.Length > 6) 
			{
				// List columns are passed whole to CsvHelper.ToIntArray, which decides how the
				// cell text is split. The call happens even for an empty cell, and when the column
				// is missing entirely the array stays null.
				rd.MissionGroupOpen = CSVHelper.CsvHelper.ToIntArray(splits[6]);
			}
			if(splits.Length > 7 && !string.IsNullOrEmpty(splits[7])) 
			{
				int.TryParse(splits[7], out rd.MissionGroupOpenType);
			}
			if(splits.Length > 8 && !string.IsNullOrEmpty(splits[8])) 
			{
				int.TryParse(splits[8], out rd.MissionGroupOpenPram);
			}
			if(splits.Length > 9 && !string.IsNullOrEmpty(splits[9])) 
			{
				int.TryParse(splits[9], out rd.MissionCompleteType);
			}
			if(splits.Length > 10 && !string.IsNullOrEmpty(splits[10])) 
			{
				int.TryParse(splits[10], out rd.MissionCompletePram1);
			}
			if(splits.Length > 11 && !string.IsNullOrEmpty(splits[11])) 
			{
				int.TryParse(splits[11], out rd.MissionCompletePramType1);
			}
			if(splits.Length > 12 && !string.IsNullOrEmpty(splits[12])) 
			{
				int.TryParse(splits[12], out rd.MissionCompletePram2);
			}
			if(splits.Length > 13 && !string.IsNullOrEmpty(splits[13])) 
			{
				int.TryParse(splits[13], out rd.MissionCompletePramType2);
			}
			if(splits.Length > 14) 
			{
				rd.MissionUncomplete = splits[14];
			}
			if(splits.Length > 15) 
			{
				rd.MissionCompleteButton = splits[15];
			}
			if(splits.Length > 16 && !string.IsNullOrEmpty(splits[16])) 
			{
				int.TryParse(splits[16], out rd.MissionCompleteOpenFrameID1);
			}
			if(splits.Length > 17 && !string.IsNullOrEmpty(splits[17])) 
			{
				int.TryParse(splits[17], out rd.MissionCompleteOpenFrameID2);
			}
			if(splits.Length > 18) 
			{
				// PrizeID and PrizeNum come from separate columns 18 and 19; nothing here checks
				// that the two arrays have the same length.
				rd.MissionCompletePrizeID = CSVHelper.CsvHelper.ToIntArray(splits[18]);
			}
			if(splits.Length > 19) 
			{
				rd.MissionCompletePrizeNum = CSVHelper.CsvHelper.ToIntArray(splits[19]);
			}
			if(splits.Length > 20 && !string.IsNullOrEmpty(splits[20])) 
			{
				int.TryParse(splits[20], out rd.MissionCompleteEXP);
			}
			// Duplicate MissionID values overwrite, leaving the last such row in dic.
			dic[rd.MissionID] = rd;
		}
	}
}
/// <summary>
/// One row from the MissionInfoConfig table: 51 columns, 0 to 50, with byte and short fields
/// alongside integers and strings.
/// </summary>
[System.Serializable]
public class MissionInfoConfig
{
	public int nMissionID;
	public int nNpcId;
	public string sIcon;
	public string sName;
	public string sDis;
	public string sDisTarget;
	public string sDisPos;
	public string sFinDis;
	public int nStoryAccept;
	public int nStoryFinish;
	public byte nType;
	public byte nSmallType;
	public int param0;
	public int param1;
	public int param2;
	public int param3;
	public int param4;
	public int nNextMission;
	public short nLimit;
	public int nLimitTime;
	public byte Condition0_nType;
	public int Condition0_nTarget;
	public int Condition0_nValue;
	public byte Condition1_nType;
	public int Condition1_nTarget;
	public int Condition1_nValue;
	public byte Condition2_nType;
	public int Condition2_nTarget;
	public int Condition2_nValue;
	public byte Bonus0_nType;
	public int Bonus0_nTarget;
	public int Bonus0_nValue;
	public byte Bonus1_nType;
	public int Bonus1_nTarget;
	public int Bonus1_nValue;
	public byte Bonus2_nType;
	public int Bonus2_nTarget;
	public int Bonus2_nValue;
	public byte Bonus3_nType;
	public int Bonus3_nTarget;
	public int Bonus3_nValue;
	public byte Bonus4_nType;
	public int Bonus4_nTarget;
	public int Bonus4_nValue;
	public byte Bonus5_nType;
	public int Bonus5_nTarget;
	public int Bonus5_nValue;
	public byte nCost_nType;
	public int nCost_nTarget;
	public int nCost_Value;
	public int nColor;

	/// <summary>
	/// Mission details keyed by nMissionID from column 0.
	/// </summary>
	public static Dictionary<int, MissionInfoConfig> dic = new Dictionary<int, MissionInfoConfig>();

	// 读取数据
	public static void load()
	{
		// The helper parses the "MissionInfoConfig" table and calls OnLoaded with its rows.
		CSVHelper.CsvHelper.ParseCSV( "MissionInfoConfig", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// Rows from index 3 onward are read; the first three are skipped.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			MissionInfoConfig rd = new MissionInfoConfig();

			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.nMissionID);
			}
			if(splits.Length > 1 && !string.IsNullOrEmpty(splits[1])) 
			{
				int.TryParse(splits[1], out rd.nNpcId);
			}
			// Columns 2 to 7 are copied as raw strings, empty ones included.
			if(splits.Length > 2) 
			{
				rd.sIcon = splits[2];
			}
			if(splits.Length > 3) 
			{
				rd.sName = splits[3];
			}
			if(splits.Length > 4) 
			{
				rd.sDis = splits[4];
			}
			if(splits.Length > 5) 
			{
				rd.sDisTarget = splits[5];
			}
			if(splits.Length > 6) 
			{
				rd.sDisPos = splits[6];
			}
			if(splits.Length > 7) 
			{
				rd.sFinDis = splits[7];
			}
			if(splits.Length > 8 && !string.IsNullOrEmpty(splits[8])) 
			{
				int.TryParse(splits[8], out rd.nStoryAccept);
			}
			if(splits.Length > 9 && !string.IsNullOrEmpty(splits[9])) 
			{
				int.TryParse(splits[9], out rd.nStoryFinish);
			}
			if(splits.Length > 10 && !string.IsNullOrEmpty(splits[10])) 
			{
				// byte.TryParse accepts only 0 to 255, so a cell such as "300" or "-1" fails and
				// the field becomes 0. The same holds for every type column of the condition,
				// bonus and cost groups below.
				byte.TryParse(splits[10], out rd.nType);
			}
			if(splits.Length > 11 && !string.IsNullOrEmpty(splits[11])) 
			{
				byte.TryParse(splits[11], out rd.nSmallType);
			}
			if(splits.Length > 12 && !string.IsNullOrEmpty(splits[12])) 
			{
				int.TryParse(splits[12], out rd.param0);
			}
			if(splits.Length > 13 && !string.IsNullOrEmpty(splits[13])) 
			{
				int.TryParse(splits[13], out rd.param1);
			}
			if(splits.Length > 14 && !string.IsNullOrEmpty(splits[14])) 
			{
				int.TryParse(splits[14], out rd.param2);
			}
			if(splits.Length > 15 && !string.IsNullOrEmpty(splits[15])) 
			{
				int.TryParse(splits[15], out rd.param3);
			}
			if(splits.Length > 16 && !string.IsNullOrEmpty(splits[16])) 
			{
				int.TryParse(splits[16], out rd.param4);
			}
			if(splits.Length > 17 && !string.IsNullOrEmpty(splits[17])) 
			{
				int.TryParse(splits[17], out rd.nNextMission);
			}
			if(splits.Length > 18 && !string.IsNullOrEmpty(splits[18])) 
			{
				// short.TryParse accepts -32768 to 32767; a cell like "40000" fails and nLimit
				// becomes 0.
				short.TryParse(splits[18], out rd.nLimit);
			}
			if(splits.Length > 19 && !string.IsNullOrEmpty(splits[19])) 
			{
				int.TryParse(splits[19], out rd.nLimitTime);
			}
			// From column 20 on, fields come in groups of three consecutive columns (type, target,
			// value): Condition k starts at 20 + 3k, Bonus k at 29 + 3k, and cost at 47. Example:
			// Bonus2 reads columns 35, 36 and 37.
			if(splits.Length > 20 && !string.IsNullOrEmpty(splits[20])) 
			{
				byte.TryParse(splits[20], out rd.Condition0_nType);
			}
			if(splits.Length > 21 && !string.IsNullOrEmpty(splits[21])) 
			{
				int.TryParse(splits[21], out rd.Condition0_nTarget);
			}
			if(splits.Length > 22 && !string.IsNullOrEmpty(splits[22])) 
			{
				int.TryParse(splits[22], out rd.Condition0_nValue);
			}
			if(splits.Length > 23 && !string.IsNullOrEmpty(splits[23])) 
			{
				byte.TryParse(splits[23], out rd.Condition1_nType);
			}
			if(splits.Length > 24 && !string.IsNullOrEmpty(splits[24])) 
			{
				int.TryParse(splits[24], out rd.Condition1_nTarget);
			}
			if(splits.Length > 25 && !string.IsNullOrEmpty(splits[25])) 
			{
				int.TryParse(splits[25], out rd.Condition1_nValue);
			}
			if(splits.Length > 26 && !string.IsNullOrEmpty(splits[26])) 
			{
				byte.TryParse(splits[26], out rd.Condition2_nType);
			}
			if(splits.Length > 27 && !string.IsNullOrEmpty(splits[27])) 
			{
				int.TryParse(splits[27], out rd.Condition2_nTarget);
			}
			if(splits.Length > 28 && !string.IsNullOrEmpty(splits[28])) 
			{
				int.TryParse(splits[28], out rd.Condition2_nValue);
			}
			if(splits.Length > 29 && !string.IsNullOrEmpty(splits[29])) 
			{
				byte.TryParse(splits[29], out rd.Bonus0_nType);
			}
			if(splits.Length > 30 && !string.IsNullOrEmpty(splits[30])) 
			{
				int.TryParse(splits[30], out rd.Bonus0_nTarget);
			}
			if(splits.Length > 31 && !string.IsNullOrEmpty(splits[31])) 
			{
				int.TryParse(splits[31], out rd.Bonus0_nValue);
			}
			if(splits.Length > 32 && !string.IsNullOrEmpty(splits[32])) 
			{
				byte.TryParse(splits[32], out rd.Bonus1_nType);
			}
			if(splits.Length > 33 && !string.IsNullOrEmpty(splits[33])) 
			{
				int.TryParse(splits[33], out rd.Bonus1_nTarget);
			}
			if(splits.Length > 34 && !string.IsNullOrEmpty(splits[34])) 
			{
				int.TryParse(splits[34], out rd.Bonus1_nValue);
			}
			if(splits.Length > 35 && !string.IsNullOrEmpty(splits[35])) 
			{
				byte.TryParse(splits[35], out rd.Bonus2_nType);
			}
			if(splits.Length > 36 && !string.IsNullOrEmpty(splits[36])) 
			{
				int.TryParse(splits[36], out rd.Bonus2_nTarget);
			}
			if(splits.Length > 37 && !string.IsNullOrEmpty(splits[37])) 
			{
				int.TryParse(splits[37], out rd.Bonus2_nValue);
			}
			if(splits.Length > 38 && !string.IsNullOrEmpty(splits[38])) 
			{
				byte.TryParse(splits[38], out rd.Bonus3_nType);
			}
			if(splits.Length > 39 && !string.IsNullOrEmpty(splits[39])) 
			{
				int.TryParse(splits[39], out rd.Bonus3_nTarget);
			}
			if(splits.Length > 40 && !string.IsNullOrEmpty(splits[40])) 
			{
				int.TryParse(splits[40], out rd.Bonus3_nValue);
			}
			if(splits.Length > 41 && !string.IsNullOrEmpty(splits[41])) 
			{
				byte.TryParse(splits[41], out rd.Bonus4_nType);
			}
			if(splits.Length > 42 && !string.IsNullOrEmpty(splits[42])) 
			{
				int.TryParse(splits[42], out rd.Bonus4_nTarget);
			}
			if(splits.Length > 43 && !string.IsNullOrEmpty(splits[43])) 
			{
				int.TryParse(splits[43], out rd.Bonus4_nValue);
			}
			if(splits.Length > 44 && !string.IsNullOrEmpty(splits[44])) 
			{
				byte.TryParse(splits[44], out rd.Bonus5_nType);
			}
			if(splits.Length > 45 && !string.IsNullOrEmpty(splits[45])) 
			{
				int.TryParse(splits[45], out rd.Bonus5_nTarget);
			}
			if(splits.Length > 46 && !string.IsNullOrEmpty(splits[46])) 
			{
				int.TryParse(splits[46], out rd.Bonus5_nValue);
			}
			if(splits.Length > 47 && !string.IsNullOrEmpty(splits[47])) 
			{
				byte.TryParse(splits[47], out rd.nCost_nType);
			}
			if(splits.Length > 48 && !string.IsNullOrEmpty(splits[48])) 
			{
				int.TryParse(splits[48], out rd.nCost_nTarget);
			}
			if(splits.Length > 49 && !string.IsNullOrEmpty(splits[49])) 
			{
				int.TryParse(splits[49], out rd.nCost_Value);
			}
			if(splits.Length > 50 && !string.IsNullOrEmpty(splits[50])) 
			{
				int.TryParse(splits[50], out rd.nColor);
			}
			// A later row with the same nMissionID replaces the earlier entry.
			dic[rd.nMissionID] = rd;
		}
	}
}
/// <summary>
/// One row from the Money table: 14 columns, 0 to 13, mixing integers and strings in declaration
/// order.
/// </summary>
[System.Serializable]
public class Money 
{
	public int MoneyID;
	public string APPID;
	public string MoneyIcon;
	public int MoneyPayNum;
	public int MoneyNum;
	public int MoneyFirstGiveNuM;
	public int MoneyType;
	public int MoneyTime;
	public int MoneyGiveNuM;
	public string MoneyFirstDesc;
	public string MoneyDesc;
	public int MoneyTagType;
	public string MoneyTitle;
	public int MoneyBuytime;

	/// <summary>
	/// Entries keyed by MoneyID from column 0.
	/// </summary>
	public static Dictionary<int, Money> dic = new Dictionary<int, Money>();

	// 读取数据
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "Money", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing first makes each OnLoaded call a full rebuild.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// As elsewhere, reading starts at index 3.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			Money rd = new Money();

			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.MoneyID);
			}
			// APPID stays a string exactly as written in column 1, so any leading zeros or letters
			// are kept.
			if(splits.Length > 1) 
			{
				rd.APPID = splits[1];
			}
			if(splits.Length > 2) 
			{
				rd.MoneyIcon = splits[2];
			}
			if(splits.Length > 3 && !string.IsNullOrEmpty(splits[3])) 
			{
				int.TryParse(splits[3], out rd.MoneyPayNum);
			}
			if(splits.Length > 4 && !string.IsNullOrEmpty(splits[4])) 
			{
				int.TryParse(splits[4], out rd.MoneyNum);
			}
			if(splits.Length > 5 && !string.IsNullOrEmpty(splits[5])) 
			{
				int.TryParse(splits[5], out rd.MoneyFirstGiveNuM);
			}
			if(splits.Length > 6 && !string.IsNullOrEmpty(splits[6])) 
			{
				int.TryParse(splits[6], out rd.MoneyType);
			}
			if(splits.Length > 7 && !string.IsNullOrEmpty(splits[7])) 
			{
				int.TryParse(splits[7], out rd.MoneyTime);
			}
			if(splits.Length > 8 && !string.IsNullOrEmpty(splits[8])) 
			{
				int.TryParse(splits[8], out rd.MoneyGiveNuM);
			}
			// Text columns are assigned even when empty, giving an empty string, and stay null
			// only when the row is too short to have them.
			if(splits.Length > 9) 
			{
				rd.MoneyFirstDesc = splits[9];
			}
			if(splits.Length > 10) 
			{
				rd.MoneyDesc = splits[10];
			}
			if(splits.Length > 11 && !string.IsNullOrEmpty(splits[11])) 
			{
				int.TryParse(splits[11], out rd.MoneyTagType);
			}
			if(splits.Length > 12) 
			{
				rd.MoneyTitle = splits[12];
			}
			if(splits.Length > 13 && !string.IsNullOrEmpty(splits[13])) 
			{
				int.TryParse(splits[13], out rd.MoneyBuytime);
			}
			// A later row with the same MoneyID replaces the earlier one.
			dic[rd.MoneyID] = rd;
		}
	}
}
/// <summary>
/// One row from the MonsterConfig table: 57 columns, 0 to 56, mixing integers, floats, integer and
/// float lists, and strings in declaration order.
/// </summary>
[System.Serializable]
public class MonsterConfig
{
	public int id;
	public string name;
	public int monsterType;
	public int monsterRestrainedPercentage;
	public int monsterRestraintPercentage;
	public int monsterStyle;
	public int level;
	public int attackPower;
	public int hitRate;
	public int maxHP;
	public int defense;
	public int activateType;
	public int activateParam;
	public int debutType;
	public float viewRange;
	public float standbyTime;
	public float randomStandby;
	public float walkSpeed;
	public int patrolRange;
	public int gravity;
	public int moveType;
	public float runSpeed;
	public int turnSpeed;
	public float jumpSpeed;
	public int jumpRate;
	public int jumpStopRate;
	public int jumpPitRate;
	public int isPursuit;
	public float pursuitSpeed;
	public int pursuitTimes;
	public float pursuitAttackDistance;
	public int reverseMoveRate;
	public float reverseMoveSpeed;
	public int canBreak;
	public int baseAiType;
	public int[] skillID;
	public float[] attackInterval;
	public float[] randomAttack;
	public float maxYspeed;
	public int[] specialSkillId;
	public int[] specialSkillType;
	public int[] specialSkillParam1;
	public int[] specialSkillParam2;
	public int[] specialSkillParam3;
	public int[] specialSkillParam4;
	public int qteConfigId;
	public float repelRatio;
	public int baseScore;
	public int monsterBombEffectId;
	public int monsterBombAudioId;
	public int monsterDropGoldRate;
	public int monsterDropGoldEffectId;
	public int monsterPickupGoldEffectId;
	public int monsterDropGoldNum;
	public float weakTime;
	public float weakRandomTime;
	public string dropName;

	/// <summary>
	/// Monsters keyed by id from column 0.
	/// </summary>
	public static Dictionary<int, MonsterConfig> dic = new Dictionary<int, MonsterConfig>();

	// 读取数据
	public static void load()
	{
		CSVHelper.CsvHelper.ParseCSV( "MonsterConfig", OnLoaded, true);
	}

	// 处理数据
	public static void OnLoaded(System.Collections.Generic.List<CsvRow> rows)
	{
		// Clearing first means a reload keeps only monsters from the new rows.
		dic.Clear();
		// 开始行：3
		for (int row_i = 3; row_i < rows.Count; row_i++) 
		{
			// Rows before index 3 are skipped.
			string[] splits = rows[row_i].ToArray();
			if(splits.Length <= 0) { continue;}

			MonsterConfig rd = new MonsterConfig();

			if(splits.Length > 0 && !string.IsNullOrEmpty(splits[0])) 
			{
				int.TryParse(splits[0], out rd.id);
			}
			if(splits.Length > 1) 
			{
				// name is copied verbatim, so an empty cell yields an empty string rather than
				// null.
				rd.name = splits[1];
			}
			if(splits.Length > 2 && !string.IsNullOrEmpty(splits[2])) 
			{
				int.TryParse(splits[2], out rd.monsterType);
			}
			if(splits.Length > 3 && !string.IsNullOrEmpty(splits[3])) 
			{
				int.TryParse(splits[3], out rd.monsterRestrainedPercentage);
			}
			if(splits.Length > 4 && !string.IsNullOrEmpty(splits[4])) 
			{
				int.TryParse(splits[4], out rd.monsterRestraintPercentage);
			}
			if(splits.Length > 5 && !string.IsNullOrEmpty(splits[5])) 
			{
				int.TryParse(splits[5], out rd.monsterStyle);
			}
			if(splits.Length > 6 && !string.IsNullOrEmpty(splits[6])) 
			{
				int.TryParse(splits[6], out rd.level);
			}
			if(splits.Length > 7 && !string.IsNullOrEmpty(splits[7])) 
			{
				int.TryParse(splits[7], out rd.attackPower);
			}
			if(splits.Length > 8 && !string.IsNullOrEmpty(splits[8])) 
			{
				int.TryParse(splits[8], out rd.hitRate);
			}
			if(splits.Length > 9 && !string.IsNullOrEmpty(splits[9])) 
			{
				int.TryParse(splits[9], out rd.maxHP);
			}
			if(splits.Length > 10 && !string.IsNullOrEmpty(splits[10])) 
			{
				int.TryParse(splits[10], out rd.defense);
			}
			if(splits.Length > 11 && !string.IsNullOrEmpty(splits[11])) 
			{
				int.TryParse(splits[11], out rd.activateType);
			}
			if(splits.Length > 12 && !string.IsNullOrEmpty(splits[12])) 
			{
				int.TryParse(splits[12], out rd.activateParam);
			}
			if(splits.Length > 13 && !string.IsNullOrEmpty(splits[13])) 
			{
				int.TryParse(splits[13], out rd.debutType);
			}
			if(splits.Length > 14 && !string.IsNullOrEmpty(splits[14])) 
			{
				// Float cells are parsed with the invariant culture, so "0.5" reads as 0.5 on every
				// device. Text it rejects becomes 0.
				float.TryParse(splits[14], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.viewRange);
			}
			// AllowThousands lets a comma act as a group separator, so "1,000.5" reads as 1000.5;
			// a comma is never taken as a decimal point.
			if(splits.Length > 15 && !string.IsNullOrEmpty(splits[15])) 
			{
				float.TryParse(splits[15], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.standbyTime);
			}
			if(splits.Length > 16 && !string.IsNullOrEmpty(splits[16])) 
			{
				float.TryParse(splits[16], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.randomStandby);
			}
			if(splits.Length > 17 && !string.IsNullOrEmpty(splits[17])) 
			{
				float.TryParse(splits[17], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.walkSpeed);
			}
			if(splits.Length > 18 && !string.IsNullOrEmpty(splits[18])) 
			{
				// Integer columns keep using int.TryParse, so a decimal such as "2.5" here fails
				// and the field becomes 0 instead of being rounded.
				int.TryParse(splits[18], out rd.patrolRange);
			}
			if(splits.Length > 19 && !string.IsNullOrEmpty(splits[19])) 
			{
				int.TryParse(splits[19], out rd.gravity);
			}
			if(splits.Length > 20 && !string.IsNullOrEmpty(splits[20])) 
			{
				int.TryParse(splits[20], out rd.moveType);
			}
			if(splits.Length > 21 && !string.IsNullOrEmpty(splits[21])) 
			{
				float.TryParse(splits[21], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.runSpeed);
			}
			if(splits.Length > 22 && !string.IsNullOrEmpty(splits[22])) 
			{
				int.TryParse(splits[22], out rd.turnSpeed);
			}
			if(splits.Length > 23 && !string.IsNullOrEmpty(splits[23])) 
			{
				float.TryParse(splits[23], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.jumpSpeed);
			}
			if(splits.Length > 24 && !string.IsNullOrEmpty(splits[24])) 
			{
				int.TryParse(splits[24], out rd.jumpRate);
			}
			if(splits.Length > 25 && !string.IsNullOrEmpty(splits[25])) 
			{
				int.TryParse(splits[25], out rd.jumpStopRate);
			}
			if(splits.Length > 26 && !string.IsNullOrEmpty(splits[26])) 
			{
				int.TryParse(splits[26], out rd.jumpPitRate);
			}
			if(splits.Length > 27 && !string.IsNullOrEmpty(splits[27])) 
			{
				int.TryParse(splits[27], out rd.isPursuit);
			}
			if(splits.Length > 28 && !string.IsNullOrEmpty(splits[28])) 
			{
				float.TryParse(splits[28], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.pursuitSpeed);
			}
			if(splits.Length > 29 && !string.IsNullOrEmpty(splits[29])) 
			{
				int.TryParse(splits[29], out rd.pursuitTimes);
			}
			if(splits.Length > 30 && !string.IsNullOrEmpty(splits[30])) 
			{
				float.TryParse(splits[30], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.pursuitAttackDistance);
			}
			if(splits.Length > 31 && !string.IsNullOrEmpty(splits[31])) 
			{
				int.TryParse(splits[31], out rd.reverseMoveRate);
			}
			if(splits.Length > 32 && !string.IsNullOrEmpty(splits[32])) 
			{
				float.TryParse(splits[32], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.reverseMoveSpeed);
			}
			if(splits.Length > 33 && !string.IsNullOrEmpty(splits[33])) 
			{
				int.TryParse(splits[33], out rd.canBreak);
			}
			if(splits.Length > 34 && !string.IsNullOrEmpty(splits[34])) 
			{
				int.TryParse(splits[34], out rd.baseAiType);
			}
			// List columns go to the helper's ToIntArray or ToFloatArray, which decide the
			// splitting and number format; a missing column leaves the array null.
			if(splits.Length > 35) 
			{
				rd.skillID = CSVHelper.CsvHelper.ToIntArray(splits[35]);
			}
			if(splits.Length > 36) 
			{
				rd.attackInterval = CSVHelper.CsvHelper.ToFloatArray(splits[36]);
			}
			// attackInterval and randomAttack come from adjacent columns 36 and 37 but are parsed
			// separately, with no length check between them or against skillID.
			if(splits.Length > 37) 
			{
				rd.randomAttack = CSVHelper.CsvHelper.ToFloatArray(splits[37]);
			}
			if(splits.Length > 38 && !string.IsNullOrEmpty(splits[38])) 
			{
				float.TryParse(splits[38], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.maxYspeed);
			}
			// Columns 39 to 44 are six separate lists: special skill IDs, their types and four
			// parameter lists, each parsed on its own.
			if(splits.Length > 39) 
			{
				rd.specialSkillId = CSVHelper.CsvHelper.ToIntArray(splits[39]);
			}
			if(splits.Length > 40) 
			{
				rd.specialSkillType = CSVHelper.CsvHelper.ToIntArray(splits[40]);
			}
			if(splits.Length > 41) 
			{
				rd.specialSkillParam1 = CSVHelper.CsvHelper.ToIntArray(splits[41]);
			}
			if(splits.Length > 42) 
			{
				rd.specialSkillParam2 = CSVHelper.CsvHelper.ToIntArray(splits[42]);
			}
			if(splits.Length > 43) 
			{
				rd.specialSkillParam3 = CSVHelper.CsvHelper.ToIntArray(splits[43]);
			}
			if(splits.Length > 44) 
			{
				rd.specialSkillParam4 = CSVHelper.CsvHelper.ToIntArray(splits[44]);
			}
			if(splits.Length > 45 && !string.IsNullOrEmpty(splits[45])) 
			{
				int.TryParse(splits[45], out rd.qteConfigId);
			}
			if(splits.Length > 46 && !string.IsNullOrEmpty(splits[46])) 
			{
				float.TryParse(splits[46], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.repelRatio);
			}
			if(splits.Length > 47 && !string.IsNullOrEmpty(splits[47])) 
			{
				int.TryParse(splits[47], out rd.baseScore);
			}
			if(splits.Length > 48 && !string.IsNullOrEmpty(splits[48])) 
			{
				int.TryParse(splits[48], out rd.monsterBombEffectId);
			}
			if(splits.Length > 49 && !string.IsNullOrEmpty(splits[49])) 
			{
				int.TryParse(splits[49], out rd.monsterBombAudioId);
			}
			if(splits.Length > 50 && !string.IsNullOrEmpty(splits[50])) 
			{
				int.TryParse(splits[50], out rd.monsterDropGoldRate);
			}
			if(splits.Length > 51 && !string.IsNullOrEmpty(splits[51])) 
			{
				int.TryParse(splits[51], out rd.monsterDropGoldEffectId);
			}
			if(splits.Length > 52 && !string.IsNullOrEmpty(splits[52])) 
			{
				int.TryParse(splits[52], out rd.monsterPickupGoldEffectId);
			}
			if(splits.Length > 53 && !string.IsNullOrEmpty(splits[53])) 
			{
				int.TryParse(splits[53], out rd.monsterDropGoldNum);
			}
			// weakTime and weakRandomTime are parsed as invariant-culture floats, like the other
			// float columns.
			if(splits.Length > 54 && !string.IsNullOrEmpty(splits[54])) 
			{
				float.TryParse(splits[54], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.weakTime);
			}
			if(splits.Length > 55 && !string.IsNullOrEmpty(splits[55])) 
			{
				float.TryParse(splits[55], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rd.weakRandomTime);
			}
			// dropName is the last column read; any cells after column 56 are ignored.
			if(splits.Length > 56) 
			{
				rd.dropName = splits[56];
			}
			// Duplicate ids overwrite, and a row with an empty or bad id cell is stored under key
			// 0.
			dic[rd.id] = rd;
		}
	}
}

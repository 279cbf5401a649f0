/*
 * Reads the "SkillFocusConfig" table into records keyed by FocusID, with four integer columns,
 * four list columns turned into int arrays by CsvHelper.ToIntArray, and a Desc text column.
 * OnLoaded clears dic and skips the first three rows.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SkillFocusConfig
{
	public int FocusID;
	public int FocusType;
	public int AttrAdd;
	public int MaxLevel;
	public int[] CostSkillPoint;
	public int[] CostGold;
	public int[] FriendBuffID;
	public int[] UnfriendBuffID;
	public string Desc;
	public static Dictionary<int, SkillFocusConfig> dic = new Dictionary<int, SkillFocusConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SkillFocusConfig", OnLoaded, true);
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
			SkillFocusConfig temp = new SkillFocusConfig();
			//FocusID;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.FocusID );
			}
			//FocusType;
			if(values.Length > 1 && !string.IsNullOrEmpty(values[1]))
			{
				int.TryParse(values[1], out temp.FocusType );
			}
			//AttrAdd;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				int.TryParse(values[2], out temp.AttrAdd );
			}
			//MaxLevel;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.MaxLevel );
			}
			//CostSkillPoint;
			if(values.Length > 4)
			{
				// List cells go to ToIntArray without a blank check, and a list field stays null
				// only when the row ends before its column. For example, a row of five cells sets
				// CostSkillPoint but leaves CostGold, FriendBuffID and UnfriendBuffID null.
				temp.CostSkillPoint = CsvHelper.ToIntArray(values[4]);
			}
			//CostGold;
			if(values.Length > 5)
			{
				temp.CostGold = CsvHelper.ToIntArray(values[5]);
			}
			//FriendBuffID;
			if(values.Length > 6)
			{
				temp.FriendBuffID = CsvHelper.ToIntArray(values[6]);
			}
			//UnfriendBuffID;
			if(values.Length > 7)
			{
				temp.UnfriendBuffID = CsvHelper.ToIntArray(values[7]);
			}
			//Desc;
			if(values.Length > 8)
			{
				temp.Desc = values[8];
			}

			dic[temp.FocusID] = temp;
		}
	}
}

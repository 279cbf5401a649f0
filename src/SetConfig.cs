/*
 * Builds the SetConfig table, keyed by SetID, from the parsed "SetConfig" rows after the first
 * three. Plain integer columns use int.TryParse and stay 0 when blank or invalid. The five list
 * columns go through CsvHelper.ToIntArray, and Name and Desc are copied as text.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class SetConfig
{
	public int SetID;
	public string Name;
	public int RoleType;
	public int CanBuyQuickly;
	public int[] EquipmentsID;
	public int[] EquipmentsBuyID;
	public int[] EquipAttrNum;
	public int[] AttrType;
	public int[] AttrNum;
	public string Desc;
	public static Dictionary<int, SetConfig> dic = new Dictionary<int, SetConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("SetConfig", OnLoaded, true);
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
			SetConfig temp = new SetConfig();
			//SetID;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.SetID );
			}
			//Name;
			if(values.Length > 1)
			{
				temp.Name = values[1];
			}
			//RoleType;
			if(values.Length > 2 && !string.IsNullOrEmpty(values[2]))
			{
				int.TryParse(values[2], out temp.RoleType );
			}
			//CanBuyQuickly;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.CanBuyQuickly );
			}
			//EquipmentsID;
			if(values.Length > 4)
			{
				// List cells are passed to ToIntArray even when empty, so a blank cell yields
				// whatever ToIntArray returns. These fields stay null only when the row is too
				// short to have the column.
				temp.EquipmentsID = CsvHelper.ToIntArray(values[4]);
			}
			//EquipmentsBuyID;
			if(values.Length > 5)
			{
				temp.EquipmentsBuyID = CsvHelper.ToIntArray(values[5]);
			}
			//EquipAttrNum;
			if(values.Length > 6)
			{
				temp.EquipAttrNum = CsvHelper.ToIntArray(values[6]);
			}
			//AttrType;
			if(values.Length > 7)
			{
				temp.AttrType = CsvHelper.ToIntArray(values[7]);
			}
			//AttrNum;
			if(values.Length > 8)
			{
				temp.AttrNum = CsvHelper.ToIntArray(values[8]);
			}
			//Desc;
			if(values.Length > 9)
			{
				temp.Desc = values[9];
			}

			dic[temp.SetID] = temp;
		}
	}
}

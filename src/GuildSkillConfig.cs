/*
 * Loads guild skill definitions from the GuildSkillConfig CSV into the static dic, keyed by ID.
 * load gives OnLoaded to CsvHelper.ParseCSV, and OnLoaded clears dic and maps fifteen columns per
 * row onto the fields in declaration order. Columns 1 and 3 are kept as raw text, columns 2, 13
 * and 14 become string arrays, columns 7 to 12 become int arrays, and columns 0 and 4 to 6 become
 * single ints.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class GuildSkillConfig
{
    public static Dictionary<int, GuildSkillConfig> dic = new Dictionary<int, GuildSkillConfig>();
    public int ID;
    public string SkillName;
    public string[] Description;
    public string IconName;
    public int SkillType;
    public int AddAttrType;
    public int SkillOpenLevel;
    public int[] OpenCostType;
    public int[] OpenSkillCost;
    public int[] SkillLevelMax;
    public int[] UpdateCostType;
    public int[] SkillUpCostValue;
    public int[] NumCoef;
    public string[] OpenCostIconName;
    public string[] UpdateCostIconName;

    public static void load()
    {
        CsvHelper.ParseCSV("GuildSkillConfig", OnLoaded, true);
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
        dic.Clear();
        // ignore 3 rows
        for (int i = 3; i < rows.Count; i++)
        {
            string[] row = rows[i].ToArray();
			if( row.Length <= 0 )
				continue;

            GuildSkillConfig data = new GuildSkillConfig();

            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.ID);
            if (row.Length > 1) data.SkillName = row[1];
            if (row.Length > 2) data.Description = CsvHelper.ToStringArray(row[2]);
            if (row.Length > 3) data.IconName = row[3];
            if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out data.SkillType);
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.AddAttrType);
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.SkillOpenLevel);
            // Each array column is converted on its own, so the lengths of OpenCostType,
            // OpenSkillCost and the later arrays follow their own cells and need not agree. A row
            // shorter than column 7 leaves all of them null.
            if (row.Length > 7) data.OpenCostType = CsvHelper.ToIntArray(row[7]);
            if (row.Length > 8) data.OpenSkillCost = CsvHelper.ToIntArray(row[8]);
            if (row.Length > 9) data.SkillLevelMax = CsvHelper.ToIntArray(row[9]);
            if (row.Length > 10) data.UpdateCostType = CsvHelper.ToIntArray(row[10]);
            if (row.Length > 11) data.SkillUpCostValue = CsvHelper.ToIntArray(row[11]);
            if (row.Length > 12) data.NumCoef = CsvHelper.ToIntArray(row[12]);
            if (row.Length > 13) data.OpenCostIconName = CsvHelper.ToStringArray(row[13]);
            if (row.Length > 14) data.UpdateCostIconName = CsvHelper.ToStringArray(row[14]);


            // A later row with the same ID replaces the earlier skill.
            dic[data.ID] = data;
        }
    }

}

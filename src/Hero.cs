/*
 * Loads hero definitions from the Hero CSV into the static dic keyed by heroId. load passes
 * OnLoaded to CsvHelper.ParseCSV, and OnLoaded clears dic and maps columns 0 to 42 of each
 * non-empty row onto the fields in the order they are declared. Text columns are copied as-is, and
 * list columns go through ToIntArray or, for GrowNum, ToFloatArray. The rest go through
 * int.TryParse. A column past the end of a short row leaves its field at its default: 0 for ints,
 * null for strings and arrays.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

[Serializable]
public class Hero
{
    /// <summary>
    /// Shared static table, emptied at the start of every OnLoaded so that a reload does not keep
    /// heroes from the previous load.
    /// </summary>
    public static Dictionary<int, Hero> dic = new Dictionary<int, Hero>();
    /// <summary>
    /// Each field below is filled from the column matching its position, from heroId in column 0
    /// through skillActivated in column 42. Adding a CSV column means shifting the indexes in
    /// OnLoaded to match.
    /// </summary>
    public int heroId;
    public string heroName;
    public string heroDesc;
    public string heroIcon;
    public string heroProfeb;
    public int heroType;
    public int heroRestrainedPercentage;
    public int heroRestraintPercentage;
    public int[] heroAttributeNum;
    public int heroConsumptionBase;
    public int heroConsumptionPram;
    public int heroEnergy;
    public int heroEnergyRecovery;
    public int flyEnergyConsumption;
    public int CDTimeId;
    public int heroActiveStarLevel;
    public int PieceItemID;
    public int[] ItemNum;
    public int[] heroStarConsumption;
    /// <summary>
    /// Holds fractional values, unlike every other numeric field on Hero.
    /// </summary>
    public float[] GrowNum;
    public int heroActiveQuality;
    public int heroAdvancedId;
    public int[] skillId;
    public int heroFitSkillId;
    public int heroFitHeroId;
    /// <summary>
    /// Columns 25 to 36 form four groups of three, each a bind-point string, an effect id and a
    /// follow flag. The groups are run, jump 1, jump 2 and teleportation, in that order.
    /// </summary>
    public string heroRunEffectBindPoint;
    public int heroRunEffectId;
    public int isFollowHeroRun;
    public string heroJump1EffectBindPoint;
    public int heroJump1EffectId;
    public int isFollowHeroJump1;
    public string heroJump2EffectBindPoint;
    public int heroJump2EffectId;
    public int isFollowHeroJump2;
    public string teleportationEffectPoint;
    public int teleportationEffectId;
    public int isFollowTeleportationEffect;
    public int heroWeaponType;
    public string heroWeaponPrefab;
    public string heroWeaponLeftBindPoint;
    public string heroWeaponRightBindPoint;
    public int heroTrapLife;
    public int[] skillActivated;

    public static void load()
    {
        CsvHelper.ParseCSV("Hero", OnLoaded, true);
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

            Hero data = new Hero();

            // Example: a row holding only "7" and "Knight" yields heroId 7 and heroName "Knight".
            // heroDesc onward stay null or 0 because every later guard on row.Length fails.
            if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out data.heroId);
            if (row.Length > 1) data.heroName = row[1];
            if (row.Length > 2) data.heroDesc = row[2];
            if (row.Length > 3) data.heroIcon = row[3];
            if (row.Length > 4) data.heroProfeb = row[4];
            if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out data.heroType);
            if (row.Length > 6 && !string.IsNullOrEmpty(row[6])) int.TryParse(row[6], out data.heroRestrainedPercentage);
            if (row.Length > 7 && !string.IsNullOrEmpty(row[7])) int.TryParse(row[7], out data.heroRestraintPercentage);
            if (row.Length > 8) data.heroAttributeNum = CsvHelper.ToIntArray(row[8]);
            if (row.Length > 9 && !string.IsNullOrEmpty(row[9])) int.TryParse(row[9], out data.heroConsumptionBase);
            if (row.Length > 10 && !string.IsNullOrEmpty(row[10])) int.TryParse(row[10], out data.heroConsumptionPram);
            if (row.Length > 11 && !string.IsNullOrEmpty(row[11])) int.TryParse(row[11], out data.heroEnergy);
            if (row.Length > 12 && !string.IsNullOrEmpty(row[12])) int.TryParse(row[12], out data.heroEnergyRecovery);
            if (row.Length > 13 && !string.IsNullOrEmpty(row[13])) int.TryParse(row[13], out data.flyEnergyConsumption);
            if (row.Length > 14 && !string.IsNullOrEmpty(row[14])) int.TryParse(row[14], out data.CDTimeId);
            if (row.Length > 15 && !string.IsNullOrEmpty(row[15])) int.TryParse(row[15], out data.heroActiveStarLevel);
            if (row.Length > 16 && !string.IsNullOrEmpty(row[16])) int.TryParse(row[16], out data.PieceItemID);
            if (row.Length > 17) data.ItemNum = CsvHelper.ToIntArray(row[17]);
            if (row.Length > 18) data.heroStarConsumption = CsvHelper.ToIntArray(row[18]);
            // GrowNum is float[], so its cell goes through ToFloatArray; switching it to
            // ToIntArray would not compile.
            if (row.Length > 19) data.GrowNum = CsvHelper.ToFloatArray(row[19]);
            if (row.Length > 20 && !string.IsNullOrEmpty(row[20])) int.TryParse(row[20], out data.heroActiveQuality);
            if (row.Length > 21 && !string.IsNullOrEmpty(row[21])) int.TryParse(row[21], out data.heroAdvancedId);
            if (row.Length > 22) data.skillId = CsvHelper.ToIntArray(row[22]);
            if (row.Length > 23 && !string.IsNullOrEmpty(row[23])) int.TryParse(row[23], out data.heroFitSkillId);
            if (row.Length > 24 && !string.IsNullOrEmpty(row[24])) int.TryParse(row[24], out data.heroFitHeroId);
            if (row.Length > 25) data.heroRunEffectBindPoint = row[25];
            if (row.Length > 26 && !string.IsNullOrEmpty(row[26])) int.TryParse(row[26], out data.heroRunEffectId);
            // isFollowHeroRun and the other isFollow fields are plain ints, so any integer in the
            // cell is stored, not only 0 or 1.
            if (row.Length > 27 && !string.IsNullOrEmpty(row[27])) int.TryParse(row[27], out data.isFollowHeroRun);
            if (row.Length > 28) data.heroJump1EffectBindPoint = row[28];
            if (row.Length > 29 && !string.IsNullOrEmpty(row[29])) int.TryParse(row[29], out data.heroJump1EffectId);
            if (row.Length > 30 && !string.IsNullOrEmpty(row[30])) int.TryParse(row[30], out data.isFollowHeroJump1);
            if (row.Length > 31) data.heroJump2EffectBindPoint = row[31];
            if (row.Length > 32 && !string.IsNullOrEmpty(row[32])) int.TryParse(row[32], out data.heroJump2EffectId);
            if (row.Length > 33 && !string.IsNullOrEmpty(row[33])) int.TryParse(row[33], out data.isFollowHeroJump2);
            if (row.Length > 34) data.teleportationEffectPoint = row[34];
            if (row.Length > 35 && !string.IsNullOrEmpty(row[35])) int.TryParse(row[35], out data.teleportationEffectId);
            if (row.Length > 36 && !string.IsNullOrEmpty(row[36])) int.TryParse(row[36], out data.isFollowTeleportationEffect);
            if (row.Length > 37 && !string.IsNullOrEmpty(row[37])) int.TryParse(row[37], out data.heroWeaponType);
            if (row.Length > 38) data.heroWeaponPrefab = row[38];
            if (row.Length > 39) data.heroWeaponLeftBindPoint = row[39];
            if (row.Length > 40) data.heroWeaponRightBindPoint = row[40];
            if (row.Length > 41 && !string.IsNullOrEmpty(row[41])) int.TryParse(row[41], out data.heroTrapLife);
            // Column 42 is the last one read, and extra cells beyond it are ignored.
            if (row.Length > 42) data.skillActivated = CsvHelper.ToIntArray(row[42]);


            // Keyed by heroId, so a repeated id keeps only the last row, and a blank or invalid id
            // goes to key 0.
            dic[data.heroId] = data;
        }
    }

}

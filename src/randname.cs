/*
 * Builds random names from part lists loaded from the randname table. Columns 1 and 2 feed the
 * male first and second parts, and columns 3 and 4 the female ones. Each name joins one random
 * entry from each list of a pair. The chosen index pair is recorded in randedname, which both
 * makers share, so repeats are avoided while any unused pair remains.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSVHelper;


[System.Serializable]
public class randname
{
    public static List<string> m_Man1 = new List<string>();
    public static List<string> m_Man2 = new List<string>();
    public static List<string> m_Women1 = new List<string>();
    public static List<string> m_Women2 = new List<string>();
    static public HashSet<int> randedname = new HashSet<int>();
    /// <summary>
    /// Records which of the two makers ran last.
    /// </summary>
    static public bool bMan = false;
    public static void load()
    {
        CsvHelper.ParseCSV("randname", OnLoaded);
    }
    static public void OnLoaded(List<CsvRow> rows)
    {
        m_Man1.Clear();
        m_Man2.Clear();
        m_Women1.Clear();
        m_Women2.Clear();
        // Each row adds to every list whose column it reaches, so the lists can differ in length,
        // and an empty cell is added as an empty string.
        for (int i = 3; i < rows.Count; ++i)
        {
            var row = rows[i].ToArray();
            if (0 == row.Length)
            {
                continue;
            }
            int temp = 0;
            if (row.Length > 0)
            {
                if (!string.IsNullOrEmpty(row[0]))
                    int.TryParse(row[0], out temp);
            }
            if (row.Length > 1)
            {
                m_Man1.Add(row[1]);
            }
            if (row.Length > 2)
            {
                m_Man2.Add(row[2]);
            }
            if (row.Length > 3)
            {
                m_Women1.Add(row[3]);
            }
            if (row.Length > 4)
            {
                m_Women2.Add(row[4]);
            }
        }
    }
    /// <summary>
    /// Checks every index pair within the given counts, so its cost grows with the product of the
    /// two list sizes.
    /// </summary>
    static private bool HasUnusedPair(int firstCount, int secondCount)
    {
        for (int i = 0; i < firstCount; ++i)
            for (int j = 0; j < secondCount; ++j)
                if (!randedname.Contains(i << 15 | j))
                    return true;
        return false;
    }
    static public string MakeManName()
    {
        bMan = true;
        // This loops until an unused pair is found. Once every pair is used, a used pair is
        // returned again; if a list is empty, an empty string is returned.
        if (m_Man1.Count == 0 || m_Man2.Count == 0)
        {
            return string.Empty;
        }
        while (true)
        {
            int firstCount = m_Man1.Count;
            int firstIndex = UnityEngine.Random.Range(0, firstCount);
            int secondCount = m_Man2.Count;
            int secondIndex = UnityEngine.Random.Range(0, secondCount);
            // Packs both indices into one int: firstIndex 2 and secondIndex 5 give 2 << 15 =
            // 65536, OR 5 = 65541.
            int tem = firstIndex << 15 | secondIndex;
            // HashSet.Add returns false when the pair was already recorded.
            bool bAdd = randedname.Add(tem);
            if (!bAdd)
            {
                if (!HasUnusedPair(firstCount, secondCount))
                {
                    return m_Man1[firstIndex] + m_Man2[secondIndex];
                }
                continue;
            }
            return m_Man1[firstIndex] + m_Man2[secondIndex];
        }
    }
    /// <summary>
    /// Same procedure as MakeManName but on the female lists. Because randedname is shared, a pair
    /// already used for a male name also counts as used here.
    /// </summary>
    static public string MakeWomenName()
    {
        bMan = false;
        if (m_Women1.Count == 0 || m_Women2.Count == 0)
        {
            return string.Empty;
        }
        while (true)
        {
            int firstCount = m_Women1.Count;
            int firstIndex = UnityEngine.Random.Range(0, firstCount);
            int secondCount = m_Women2.Count;
            int secondIndex = UnityEngine.Random.Range(0, secondCount);
            int tem = firstIndex << 15 | secondIndex;
            bool bAdd = randedname.Add(tem);
            if (!bAdd)
            {
                if (!HasUnusedPair(firstCount, secondCount))
                {
                    return m_Women1[firstIndex] + m_Women2[secondIndex];
                }
                continue;
            }
            return m_Women1[firstIndex] + m_Women2[secondIndex];
        }
    }
}

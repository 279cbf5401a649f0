/*
 * Loads the LevelTipCaonfig sheet into dic, one entry per data row, with m_Level from column 0 and
 * m_ID from column 1. It follows the same load-then-OnLoaded sequence, skipping the first three
 * rows.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;
using System;


[System.Serializable]
public class LevelTipCaonfig
{
	public static Dictionary<int,LevelTipCaonfig> dic = new Dictionary<int,LevelTipCaonfig>();
		
	public LevelTipCaonfig()
	{	
	}
	
	public int m_Level;	public int m_ID;
    
	public static void load()
	{
		CsvHelper.ParseCSV("LevelTipCaonfig", new CsvHelper.OnResourceLoaded(OnLoaded), true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3; i<rows.Count; i++){
			string[] array = rows[i].ToArray();
			if (array.Length <= 0)
				continue;
			
			LevelTipCaonfig item = new LevelTipCaonfig();
			{
				if( array.Length > 0 && !String.IsNullOrEmpty(array[0]))
				int.TryParse( array[ 0], out  item.m_Level ) ;
}{
				if( array.Length > 1 && !String.IsNullOrEmpty(array[1]))
				int.TryParse( array[ 1], out  item.m_ID ) ;


}			
			// Keyed by m_Level, not m_ID, so two rows with the same level keep only the later one.
			dic[item.m_Level] = item;
		}
	}
	
}

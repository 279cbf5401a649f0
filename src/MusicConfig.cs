/*
 * Reads the MusicConfig table into dic, keyed by musicId. OnLoaded, passed to CsvHelper.ParseCSV
 * by load, clears the map and refills it from row 3 onward.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class MusicConfig
{
	public int musicId;
	public string musicName;
	public static Dictionary<int, MusicConfig> dic = new Dictionary<int, MusicConfig>();
	
	public static void load()
	{
		CsvHelper.ParseCSV("MusicConfig",OnLoaded,true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for(int i=3;i<rows.Count;i++)
		{
			string[] parse = rows[i].ToArray();
			if (parse.Length <= 0)
				continue;
			
			MusicConfig value = new MusicConfig();
		if(parse.Length > 0 && !string.IsNullOrEmpty(parse[0]))
			int.TryParse(parse[0],out value.musicId);
		if(parse.Length > 1)
			value.musicName = parse[1];
			// A later row with the same musicId overwrites an earlier one, and an unparsable id is
			// stored under 0.
			dic[value.musicId] = value;
		}
	}
}

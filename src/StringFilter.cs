using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Words that chat filters out; dic is keyed by the word itself.
/// </summary>
[Serializable]
public class StringFilter
{
	public int id;
	public string word;
	public static Dictionary<string, StringFilter> dic = new Dictionary<string, StringFilter>();

	public static void load()
	{
		CsvHelper.ParseCSV("StringFilter", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by word, skipping the three header rows; a short row leaves its last
	/// fields at their defaults.
	/// </summary>
	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			if (row.Length <= 0)
			{
				continue;
			}
			StringFilter value = new StringFilter();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.id);
			if (row.Length > 1) value.word = row[1];
			// An empty word would match every text, so it is not a filter word.
			if (string.IsNullOrEmpty(value.word))
			{
				continue;
			}
			dic[value.word] = value;
		}
	}
}

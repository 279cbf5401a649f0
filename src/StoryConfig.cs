using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// Dialog lines of the story: who speaks, the localisation key of the text, and the next line.
/// </summary>
[Serializable]
public class StoryConfig
{
	public int storyId;
	public string storyRoleName;
	public string storyRoleIcon;
	public string storyKey;
	public int storyanchor;
	public int nextStoryId;
	public static Dictionary<int, StoryConfig> dic = new Dictionary<int, StoryConfig>();

	public static void load()
	{
		CsvHelper.ParseCSV("StoryConfig", OnLoaded, true);
	}

	/// <summary>
	/// Rebuilds dic keyed by storyId, skipping the three header rows; a short row leaves its last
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
			StoryConfig value = new StoryConfig();
			if (row.Length > 0 && !string.IsNullOrEmpty(row[0])) int.TryParse(row[0], out value.storyId);
			if (row.Length > 1) value.storyRoleName = row[1];
			if (row.Length > 2) value.storyRoleIcon = row[2];
			if (row.Length > 3) value.storyKey = row[3];
			if (row.Length > 4 && !string.IsNullOrEmpty(row[4])) int.TryParse(row[4], out value.storyanchor);
			if (row.Length > 5 && !string.IsNullOrEmpty(row[5])) int.TryParse(row[5], out value.nextStoryId);
			dic[value.storyId] = value;
		}
	}
}

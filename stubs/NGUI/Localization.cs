// Stand-in for NGUI's Localization (key table read from Resources/Localization.csv) and UILocalize (puts the localized text on the label of its object).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string[]> mDictionary;
	static string[] mLanguages;
	static int mColumn;
	static string mLanguage;

	/// <summary>The language column in use, by its header name; an unknown name falls back to the first language.</summary>
	public static string language
	{
		get { Load(); return mLanguage; }
		set
		{
			Load();
			mLanguage = value;
			mColumn = 0;
			for (int i = 0; i < mLanguages.Length; ++i) if (mLanguages[i] == value) { mColumn = i; break; }
		}
	}

	/// <summary>The text of the key in the current language, or the key itself when the table has no text for it.</summary>
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return key;
		Load();
		string[] vals;
		if (mDictionary.TryGetValue(key, out vals) && mColumn < vals.Length && !string.IsNullOrEmpty(vals[mColumn])) return vals[mColumn];
		return key;
	}

	static void Load()
	{
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return;
		List<List<string>> rows = ReadCsv(asset.text);
		if (rows.Count == 0) return;
		List<string> header = rows[0];
		mLanguages = header.GetRange(1, header.Count - 1).ToArray();
		if (mLanguage == null && mLanguages.Length > 0) mLanguage = mLanguages[0];
		for (int i = 1; i < rows.Count; ++i)
		{
			List<string> r = rows[i];
			if (r.Count < 1 || string.IsNullOrEmpty(r[0])) continue;
			string[] vals = new string[mLanguages.Length];
			for (int c = 0; c < vals.Length && c + 1 < r.Count; ++c) vals[c] = r[c + 1].Replace("\\n", "\n");
			mDictionary[r[0]] = vals;
		}
		if (mLanguage != null) language = mLanguage;
	}

	// CSV with quoted fields ("" inside quotes is a quote; quoted fields may hold commas and line breaks).
	static List<List<string>> ReadCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;
		int i = 0;
		if (text.Length > 0 && text[0] == '\uFEFF') i = 1;
		for (; i < text.Length; ++i)
		{
			char ch = text[i];
			if (quoted)
			{
				if (ch == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); ++i; }
					else quoted = false;
				}
				else sb.Append(ch);
			}
			else if (ch == '"') quoted = true;
			else if (ch == ',') { row.Add(sb.ToString()); sb.Length = 0; }
			else if (ch == '\r') { }
			else if (ch == '\n') { row.Add(sb.ToString()); sb.Length = 0; rows.Add(row); row = new List<string>(); }
			else sb.Append(ch);
		}
		if (sb.Length > 0 || row.Count > 0) { row.Add(sb.ToString()); rows.Add(row); }
		return rows;
	}
}

public class UILocalize : MonoBehaviour
{
	public string key;
	bool mStarted;

	void OnEnable() { if (mStarted) OnLocalize(); }

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	void OnLocalize()
	{
		if (string.IsNullOrEmpty(key)) return;
		UILabel[] labels = NGUITools.GetOn<UILabel>(gameObject);
		if (labels.Length > 0) labels[0].text = Localization.Get(key);
	}
}

using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CSVHelper
{
	/// <summary>
	/// One line of a table: its cells in column order. A blank line gives a row with no cells,
	/// which every OnLoaded loop skips.
	/// </summary>
	public class CsvRow
	{
		private string[] _cells;

		public CsvRow(string[] cells)
		{
			_cells = cells;
		}

		public string[] ToArray()
		{
			return (string[])_cells.Clone();
		}
	}

	/// <summary>
	/// Reads the config tables: Resources/&lt;name&gt;.csv, loaded as a TextAsset.
	/// </summary>
	public class CsvHelper
	{
		public delegate void OnResourceLoaded(List<CsvRow> rows);

		/// <summary>Separator of the values inside one multi-value cell, e.g. "101:102".</summary>
		public const char ValueSeparator = ':';

		/// <summary>
		/// Loads and parses the table, then, when bCallback is true (the default of the two-argument
		/// form), hands the rows to onLoaded before returning. With false the rows are only returned
		/// (strDictionalryConfig parses "directly" this way, with no callback). A missing table gives
		/// no rows.
		/// </summary>
		public static List<CsvRow> ParseCSV(string name, OnResourceLoaded onLoaded, bool bCallback = true)
		{
			TextAsset asset = Resources.Load<TextAsset>(name);
			if (asset == null)
			{
				Debug.LogError("[CsvHelper] table not found: " + name);
			}
			List<CsvRow> rows = Parse(asset == null ? null : asset.text);
			if (bCallback && onLoaded != null)
			{
				onLoaded(rows);
			}
			return rows;
		}

		/// <summary>
		/// Cells split on commas; a cell that starts with a quote runs to the closing quote (commas and
		/// line ends inside are kept, "" stands for one quote). Lines end with \n, \r\n or \r; the
		/// line end after the last line adds no row.
		/// </summary>
		public static List<CsvRow> Parse(string text)
		{
			List<CsvRow> rows = new List<CsvRow>();
			if (string.IsNullOrEmpty(text))
			{
				return rows;
			}
			List<string> cells = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool inQuotes = false;
			bool cellStarted = false;
			for (int i = text[0] == '\uFEFF' ? 1 : 0; i < text.Length; i++)
			{
				char c = text[i];
				if (inQuotes)
				{
					if (c != '"')
					{
						cell.Append(c);
					}
					else if (i + 1 < text.Length && text[i + 1] == '"')
					{
						cell.Append('"');
						i++;
					}
					else
					{
						inQuotes = false;
					}
				}
				else if (c == '"' && !cellStarted)
				{
					inQuotes = true;
					cellStarted = true;
				}
				else if (c == ',')
				{
					cells.Add(cell.ToString());
					cell.Length = 0;
					cellStarted = false;
				}
				else if (c == '\r' || c == '\n')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					{
						i++;
					}
					EndRow(rows, cells, cell, cellStarted);
					cellStarted = false;
				}
				else
				{
					cell.Append(c);
					cellStarted = true;
				}
			}
			if (cellStarted || cells.Count > 0)
			{
				EndRow(rows, cells, cell, cellStarted);
			}
			return rows;
		}

		// A line with no characters at all becomes a row with no cells.
		static void EndRow(List<CsvRow> rows, List<string> cells, StringBuilder cell, bool cellStarted)
		{
			if (cellStarted || cells.Count > 0)
			{
				cells.Add(cell.ToString());
			}
			rows.Add(new CsvRow(cells.ToArray()));
			cells.Clear();
			cell.Length = 0;
		}

		/// <summary>Splits a multi-value cell; an empty cell gives an empty array.</summary>
		public static string[] ToStringArray(string cell)
		{
			if (string.IsNullOrEmpty(cell))
			{
				return new string[0];
			}
			return cell.Split(ValueSeparator);
		}

		/// <summary>Values that are not numbers become 0, keeping the positions of the others.</summary>
		public static int[] ToIntArray(string cell)
		{
			string[] values = ToStringArray(cell);
			int[] result = new int[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				int.TryParse(values[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out result[i]);
			}
			return result;
		}

		public static float[] ToFloatArray(string cell)
		{
			string[] values = ToStringArray(cell);
			float[] result = new float[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				float.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out result[i]);
			}
			return result;
		}
	}
}

// Stands in for the game's servers: the config tables they read from Resources/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// The game's config tables (Resources/&lt;name&gt;.csv) as the server reads them, apart from the
	/// client's copy: rows by their first cell, cells by the column names of the first header row.
	/// </summary>
	public static class Tables
	{
		static string _dir;
		static readonly Dictionary<string, Dictionary<int, Dictionary<string, string>>> _tables = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();

		/// <summary>The Resources folder; unset, the first one found above the assembly or the working folder.</summary>
		public static string Dir
		{
			get { return _dir ??= Find(AppContext.BaseDirectory) ?? Find(Directory.GetCurrentDirectory()); }
			set { lock (_tables) { _dir = value; _tables.Clear(); } }
		}

		/// <summary>The row of the id as column -> cell, null when the table or the row is missing.</summary>
		public static Dictionary<string, string> Row(string table, int id)
		{
			lock (_tables)
			{
				if (!_tables.TryGetValue(table, out var rows))
					_tables[table] = rows = Load(table);
				return rows.TryGetValue(id, out var row) ? row : null;
			}
		}

		public static string Cell(string table, int id, string column)
		{
			var row = Row(table, id);
			return row != null && row.TryGetValue(column, out var v) ? v : "";
		}

		/// <summary>An int cell, 0 when missing or blank.</summary>
		public static int Int(string table, int id, string column) { int.TryParse(Cell(table, id, column), out int v); return v; }

		static Dictionary<int, Dictionary<string, string>> Load(string table)
		{
			var rows = new Dictionary<int, Dictionary<string, string>>();
			string path = Dir == null ? null : Path.Combine(Dir, table + ".csv");
			if (path == null || !File.Exists(path))
				return rows;
			var lines = File.ReadAllLines(path);
			if (lines.Length == 0)
				return rows;
			var names = Split(lines[0].TrimStart('\uFEFF'));
			for (int i = 3; i < lines.Length; i++)
			{
				var cells = Split(lines[i]);
				if (cells.Count == 0 || !int.TryParse(cells[0], out int id))
					continue;
				var row = new Dictionary<string, string>();
				for (int c = 0; c < names.Count && c < cells.Count; c++)
					row[names[c]] = cells[c];
				rows[id] = row;
			}
			return rows;
		}

		/// <summary>Cells split on commas; a quoted cell keeps its commas, "" standing for a quote.</summary>
		static List<string> Split(string line)
		{
			var cells = new List<string>();
			if (line.Length == 0)
				return cells;
			var cell = new System.Text.StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
				else if (c == '"') quoted = !quoted;
				else if (c == ',' && !quoted) { cells.Add(cell.ToString()); cell.Clear(); }
				else cell.Append(c);
			}
			cells.Add(cell.ToString());
			return cells;
		}

		static string Find(string start)
		{
			for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Resources", "Hero.csv")))
					return Path.Combine(d.FullName, "Resources");
			return null;
		}
	}
}

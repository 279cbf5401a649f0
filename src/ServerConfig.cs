/*
 * Reads the "ServerConfig" table into records keyed by serverId: it skips the first three rows,
 * fills one field per column, and leaves blank or bad integers at 0. Params is a narrower view
 * built from a record by implicit conversion.
 */
using System;
using CSVHelper;
using System.Collections.Generic;

[Serializable]
public class ServerConfig
{
	public int serverId;
	public string serverName;
	public string serverIP;
	public int serverPort;
	public int serverStatus;
	public int serverRecommend;
	public static Dictionary<int, ServerConfig> dic = new Dictionary<int, ServerConfig>();

	/// <summary>The row as the login screen reads it (a copy made on assignment from a row).</summary>
	public class Params
	{
		public string serverName;
		/// <summary>
		/// Because the conversion is implicit, a ServerConfig can be assigned straight to a Params
		/// variable; a null row gives a null Params.
		/// </summary>
		public static implicit operator Params(ServerConfig row)
		{
			// Only serverName is carried over, and later assignments to the row's serverName field
			// do not reach a Params already made.
			return row == null ? null : new Params { serverName = row.serverName };
		}
	}

	public static void load()
	{
		CsvHelper.ParseCSV("ServerConfig", OnLoaded, true);
	}

	public static void OnLoaded(List<CsvRow> rows)
	{
		dic.Clear();
		for (int i = 3; i < rows.Count; i++)
		{
			string[] values = rows[i].ToArray();
			if(values.Length <= 0)
			{
				continue;
			}
			ServerConfig temp = new ServerConfig();
			//serverId;
			if(values.Length > 0 && !string.IsNullOrEmpty(values[0]))
			{
				int.TryParse(values[0], out temp.serverId );
			}
			//serverName;
			if(values.Length > 1)
			{
				temp.serverName = values[1];
			}
			//serverIP;
			if(values.Length > 2)
			{
				temp.serverIP = values[2];
			}
			//serverPort;
			if(values.Length > 3 && !string.IsNullOrEmpty(values[3]))
			{
				int.TryParse(values[3], out temp.serverPort );
			}
			//serverStatus;
			if(values.Length > 4 && !string.IsNullOrEmpty(values[4]))
			{
				int.TryParse(values[4], out temp.serverStatus );
			}
			//serverRecommend;
			if(values.Length > 5 && !string.IsNullOrEmpty(values[5]))
			{
				int.TryParse(values[5], out temp.serverRecommend );
			}

			dic[temp.serverId] = temp;
		}
	}
}

/*
 * Reads one line from a text asset under Resources by 1-based line number, caching the split lines
 * per path outside the editor; it also holds helpers for counting file lines and for converting
 * between GB2312 and UTF-8.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace CSV
{
    /// <summary>
    /// CSV文件读取工具
    /// </summary>
    public class CSVManager
    {
        /// <summary>
        /// Maps a Resources path to its text split on '\n'; it is filled only outside the editor
        /// and is never cleared.
        /// </summary>
        private static Dictionary<string, string[]> _dictReadLine = new Dictionary<string, string[]>();

        public static string MyReadLine(string path, int id)
        {
            // In the editor the asset is loaded and split on every call, with nothing cached.
            if (Application.isEditor)
            {
                TextAsset text = (TextAsset)Resources.Load(path);
                string[] lines = text.text.Split(new char[] { '\n' });

                // id is 1-based: for a two-line file, id 3 gives 2 <= 2, so the method returns an
                // empty string.
                if (lines.Length <= id - 1)
                {
                    return string.Empty;
                }

                return lines[id - 1];
            }
            else
            {
                if (_dictReadLine.ContainsKey(path))
                {
                    if (_dictReadLine[path].Length <= id - 1)
                    {
                        return string.Empty;
                    }

                    return _dictReadLine[path][id - 1];
                }
                else
                {
                    TextAsset text = (TextAsset)Resources.Load(path);
                    string[] lines = text.text.Split(new char[] { '\n' });

                    _dictReadLine.Add(path, lines);

                    if (lines.Length <= id - 1)
                    {
                        return string.Empty;
                    }

                    return lines[id - 1];
                }
            }
        }

        static int LineCount(string path)
        {
            // Takes a filesystem path, not a Resources path, and counts lines until ReadLine
            // returns null.
            StreamReader sr = new StreamReader(path, Encoding.UTF8, false);
            int length = 0;
            string tempString;
            do
            {
                tempString = sr.ReadLine();
                if (tempString != null)
                {
                    length++;
                }
            }
            while (tempString != null);
            sr.Close();

            return length;
        }

        static string GBtoUnic(string input)
        {
            // Encodes input as GB2312 bytes, converts those bytes to UTF-8, and decodes the result
            // back into a string.
            return Encoding.UTF8.GetString(Encoding.Convert(
                Encoding.GetEncoding("GB2312"), Encoding.UTF8,
                Encoding.GetEncoding("GB2312").GetBytes(input)));
        }

        static string UnictoGB(string input)
        {
            return Encoding.GetEncoding("GB2312").GetString(Encoding.Convert(
                Encoding.UTF8, Encoding.GetEncoding("GB2312"),
                Encoding.UTF8.GetBytes(input)));
        }
    }
}

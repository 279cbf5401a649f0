/*
 * Loads the AudioConfig table into dic keyed by audioId, via OnLoaded, which load hands to
 * CsvHelper.ParseCSV; rows from index 3 on fill columns 0–3.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CSVHelper;

[System.Serializable]
public class AudioConfig
{
    // 音效ID
    public int audioId;

    // 音频名
    public string audioName;

    // 音量
    public float audioVolume;

    // 是否3D
    public byte audioIs3D;

    public static Dictionary<int, AudioConfig> dic = new Dictionary<int, AudioConfig>();
       public static void load()
    {
           CsvHelper.ParseCSV("AudioConfig", OnLoaded, true);       
    }

    public static void OnLoaded(List<CsvRow> rows)
    {
            
            dic.Clear();
           for (int i = 3; i < rows.Count; ++i)
           {
               string[] lineArr = rows[i].ToArray();
               if (lineArr.Length <= 0)
               {
                   continue;
               }

               AudioConfig tmpData = new AudioConfig();
               
                   if (lineArr.Length > 0)
                   if(!string.IsNullOrEmpty(lineArr[0]))
                   { int.TryParse(lineArr[0],        out tmpData.audioId); }
                   // audioName is copied raw; an empty cell gives an empty string.
                   if (lineArr.Length > 1)
                       tmpData.audioName = lineArr[1];
                   // Invariant culture reads "0.8" as 0.8 under any locale; a blank or unparsable
                   // cell leaves the volume 0.
                   if (lineArr.Length > 2)
                   if(!string.IsNullOrEmpty(lineArr[2]))
                   { float.TryParse(lineArr[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmpData.audioVolume); }
                   // byte.TryParse accepts only 0–255, so "300" or "-1" leaves audioIs3D 0.
                   if (lineArr.Length > 3)
                   if(!string.IsNullOrEmpty(lineArr[3]))
                   { byte.TryParse(lineArr[3],        out tmpData.audioIs3D); }
                   
                   // A repeated audioId keeps the last row.
                   dic[tmpData.audioId] = tmpData;
           }
    }

}

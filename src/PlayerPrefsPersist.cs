using System;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the object as JSON (public fields included) in PlayerPrefs under the name, after its
/// type name, so LoadBinaryFromFile gives back an object of the saved type.
/// </summary>
public class PlayerPrefsPersist : IPersist
{
	static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

	public void SaveBinaryToFile(object obj, string strName)
	{
		if (obj == null)
		{
			PlayerPrefs.DeleteKey(strName);
			return;
		}
		Type type = obj.GetType();
		PlayerPrefs.SetString(strName, type.AssemblyQualifiedName + "|" + JsonSerializer.Serialize(obj, type, _options));
		PlayerPrefs.Save();
	}

	public object LoadBinaryFromFile(string strName)
	{
		if (!PlayerPrefs.HasKey(strName))
		{
			return null;
		}
		string strData = PlayerPrefs.GetString(strName);
		int nSplit = strData.IndexOf('|');
		Type type = nSplit > 0 ? Type.GetType(strData.Substring(0, nSplit)) : null;
		if (type == null)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---PlayerPrefsPersist: unreadable data under " + strName);
			return null;
		}
		try
		{
			return JsonSerializer.Deserialize(strData.Substring(nSplit + 1), type, _options);
		}
		catch (JsonException e)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---PlayerPrefsPersist: " + e.Message);
			return null;
		}
	}
}

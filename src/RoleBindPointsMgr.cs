/*
 * Caches named attachment points of a model, mapping each name to the list of descendant
 * Transforms that carry it. Lookups can fall back to a default Transform, and GetBindPointEx
 * rebuilds a name's list by walking the hierarchy when it is missing or holds only a null.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleBindPointsMgr
{
	private Dictionary<string, List<Transform>> _dictComBindPoints = new Dictionary<string, List<Transform>>();

	/// <summary>
	/// Returns defaultPoint when the name is unknown, its list is empty, or the chosen entry is
	/// null.
	/// </summary>
	public Transform GetBindPoint(string strPointName, int nIndex=0, Transform defaultPoint=null)
	{
		if (!_dictComBindPoints.ContainsKey(strPointName))
		{
			return defaultPoint;
		}
		List<Transform> lstPoints = _dictComBindPoints[strPointName];
		if (lstPoints == null || lstPoints.Count == 0)
		{
			return defaultPoint;
		}
		// reset if index out of range
		if (nIndex >= lstPoints.Count)
		{
			// With three points, an nIndex of 5 returns point 0.
			nIndex = 0;
		}
		if (lstPoints[nIndex] == null)
		{
			return defaultPoint;
		}
		return lstPoints[nIndex];
	}

    public Transform GetBindPointEx(string strPointName, Transform tfRoot, int nIndex = 0, Transform defaultPoint = null)
    {
		// A list holding one null entry is treated as empty, so it gets rebuilt.
		if (!_dictComBindPoints.ContainsKey(strPointName)
			|| _dictComBindPoints[strPointName].Count == 0
			|| (_dictComBindPoints[strPointName].Count == 1 && _dictComBindPoints[strPointName][0] == null))
		{
			ReGenerateBindPoints(strPointName,tfRoot);
		}
		return GetBindPoint(strPointName, nIndex, defaultPoint);
    }

	public void AddBindPoint(string strPointName, Transform tfPoint)
	{
		List<Transform> lstPoints = null;
		if (!_dictComBindPoints.ContainsKey(strPointName))
		{
			_dictComBindPoints.Add(strPointName, new List<Transform>());
		}
		lstPoints = _dictComBindPoints[strPointName];
		// Skips a Transform already in the list, so repeated walks do not add it twice.
		if (!lstPoints.Contains(tfPoint))
		{
			lstPoints.Add(tfPoint);
		}
	}

	/// <summary>
	/// Walks depth first over the descendants of tfRoot, not tfRoot itself; recursive calls pass
	/// bClear false so only the top call clears.
	/// </summary>
	public void ReGenerateBindPoints(string strPointName, Transform tfRoot, bool bClear=true)
	{
		if (bClear && _dictComBindPoints.ContainsKey(strPointName))
		{
			_dictComBindPoints[strPointName].Clear();
		}
		// deal animation bind points
		foreach (Transform tf in tfRoot)
		{
			if (tf.name == strPointName)
			{
				AddBindPoint(strPointName, tf);
			}
			if (tf.childCount > 0)
			{
				ReGenerateBindPoints(strPointName, tf, false);
			}
		}
	}

	public void ClearAll()
	{
		_dictComBindPoints.Clear();
	}
}

/*
 * Shows up to _resLine.Length resource lines from a flat list of item id and amount pairs.
 */
using UnityEngine;
using sysaria;

public class Elem_PvPHelpResList : UIControl_ListItemBase
{
	public Elem_ResLine[] _resLine;

	/// <param name="keyAndValues">BankItemId,Res</param>
	public void Init(params int[] keyAndValues)
	{
		// An odd count logs an error and leaves every line as it was.
		if (keyAndValues.Length % 2 != 0)
		{
			Debug.LogError("<color=red>[Error]</color>---pvpHelpResList 需要偶数个数的参数！！！",this);
			return;
		}

		int nMaxTypeCount = keyAndValues.Length / 2;

		for (int i = 0; i < _resLine.Length; i++)
		{
			if (i < nMaxTypeCount && keyAndValues[i * 2 + 1] > 0)
			{
				_resLine[i].gameObject.SetActive(true);
				_resLine[i].InitSet_Item(keyAndValues[i * 2], keyAndValues[i * 2 + 1]);
			}
			else
			{
				_resLine[i].gameObject.SetActive(false);
			}
		}
	}
}

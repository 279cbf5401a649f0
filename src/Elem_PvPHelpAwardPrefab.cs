/*
 * Rank row for an award list: Init shows a formatted rank and its reward pairs, and RandomSet
 * shows free text and hides the rewards.
 */
using UnityEngine;

public class Elem_PvPHelpAwardPrefab : UIControl_ListItemBase
{
	public UILabel _lbRanking;
	public Elem_PvPHelpResList _resList;

	public void Init(int nRanking, params int[] keyAndValues)
	{
		_lbRanking.text = string.Format(Localization.Get("diXming"), nRanking);
		_resList.Init(keyAndValues);
	}

	public void RandomSet(string strRankText)
	{
		_lbRanking.text = strRankText;
		_resList.gameObject.SetActive(false);
	}
}

/*
 * Top-level rank tab with expandable sub-tabs. InitDate names the tab and builds sub-tabs from the
 * consecutive config ids that follow the tab's id. Turning the tab off plays the scale tween if
 * its content is visible. Turning it on selects a sub-tab, preferring the initial rank's index
 * recorded during building, and uses that index once.
 */
using UnityEngine;

public class Elem_RankTypeTab : UIControl_ListItemBase
{
	public UILabel _lbName;
	public UIControl_List _lstSubTab;
	public Elem_RankSubTypeItem _prefabSubItem;
	public TweenScale _tweenScale;
	public UIPlayTween _playTween;
	public UIToggle _toggle;
	public ColorName _colorWhenCheck;
	private int _nRankTypeId;

	public ColorName _colorWhenUnCheck = ColorName.HunShiBlue;
	public ColorName _colorWhenUnCheckEffect = ColorName.Black;

	/// <summary>
	/// List index of the initial rank's sub-tab, or -1 when there is none or it has already been
	/// used.
	/// </summary>
	private int _nNeedInitShowRankIdMapIndex = -1;

	/// <param name="nInitRankId">101 102 103 104</param>
	public void InitDate(int nRankTypeId, int nInitRankId = 101)
	{
		if (!RankConfig.dic.ContainsKey(nRankTypeId))
		{
			return;
		}

		RankConfig rankConfig = RankConfig.dic[nRankTypeId];
		_lbName.text = Localization.Get(rankConfig.rankName);

		_nRankTypeId = nRankTypeId;

		RefreshSubItem(nInitRankId);
	}

	private void RefreshSubItem(int nInitRankId)
	{
		_lstSubTab.ResetContent();

		// Sub ids start at the tab id plus 1 and stop at the first gap. For example, tab 100 with
		// configs 101 to 103 and no 104 gets three items.
		int nSubRankType = _nRankTypeId + 1;

		_nNeedInitShowRankIdMapIndex = -1;
		int nForTemp = 0;
		RankConfig rankConfig;
		Elem_RankSubTypeItem subItem;
		while (RankConfig.dic.ContainsKey(nSubRankType))
		{
			rankConfig = RankConfig.dic[nSubRankType];
			subItem = ((Transform)_lstSubTab.CreateAndAddItem(_prefabSubItem)).GetComponent<Elem_RankSubTypeItem>();

			subItem.Init(nSubRankType, nInitRankId);
			if (nSubRankType == nInitRankId)
			{
				_nNeedInitShowRankIdMapIndex = nForTemp;
			}

			nSubRankType++;
			nForTemp++;
		}

		// Sorting ascending by the stored rank id keeps list order equal to creation order, so the
		// recorded index still matches.
		_lstSubTab.ReSortCustom(CompareSubItem);

		_tweenScale.updateTable = true;

		// Integer division rounds down to the hundred, for example 103 / 100 * 100 = 100, so only
		// tab 100 starts expanded for initial rank 103.
		int nFirstRankTypeIdBy101_104 = nInitRankId / 100 * 100;
		if (_nRankTypeId == nFirstRankTypeIdBy101_104)
		{
			_tweenScale.gameObject.SetActive(true);
		}
		else
		{
			_tweenScale.gameObject.SetActive(false);
		}
	}

	private int CompareSubItem(Transform tr1, Transform tr2)
	{
		Elem_RankSubTypeItem item1 = tr1.GetComponent<Elem_RankSubTypeItem>();
		Elem_RankSubTypeItem item2 = tr2.GetComponent<Elem_RankSubTypeItem>();
		if (item1 == null || item2 == null)
		{
			return 0;
		}

		return item1.GetItemData() <= item2.GetItemData() ? -1 : 1;
	}

	public void OnToggleValue(bool bToggle)
	{
		if (_tweenScale.gameObject.activeInHierarchy)
		{
			if (!bToggle)
			{
				_playTween.Play(true);
			}
		}

		if (bToggle && _lstSubTab.ElemCount() > 0)
		{
			Elem_RankSubTypeItem subItem = (Elem_RankSubTypeItem)_lstSubTab.GetItemAt(0);
			// The recorded index is cleared after use, so later activations select the first
			// sub-tab.
			if (_nNeedInitShowRankIdMapIndex != -1)
			{
				subItem = (Elem_RankSubTypeItem)_lstSubTab.GetItemAt(_nNeedInitShowRankIdMapIndex);
				_nNeedInitShowRankIdMapIndex = -1;
			}
			UIToggle.current = null;
			subItem._toggle.Set(true);
		}

		SetToggleLabelColor(bToggle, _lbName);
	}

	private void SetToggleLabelColor(bool bCheck, UILabel lbToggle)
	{
		if (bCheck)
		{
			lbToggle.effectStyle = UILabel.Effect.None;
			lbToggle.color = ColorFactory.GetColor(_colorWhenCheck);
		}
		else
		{
			lbToggle.effectStyle = UILabel.Effect.Shadow;
			lbToggle.color = ColorFactory.GetColor(_colorWhenUnCheck);
			lbToggle.effectColor = ColorFactory.GetColor(_colorWhenUnCheckEffect);
		}
	}
}

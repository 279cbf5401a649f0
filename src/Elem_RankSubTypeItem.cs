/*
 * Sub-tab toggle for one rank id. Init shows the name, stores the id as item data and, for the
 * initial rank, makes the parent tab start active. Turning the toggle on points RankListManager at
 * this rank, resets it to page 1 and requests the list. Both states restyle the label.
 */
using UnityEngine;

public class Elem_RankSubTypeItem : UIControl_ListItemBase
{
	public UILabel _lbName;
	public UIToggle _toggle;
	public ColorName _colorWhenCheck;
	public ColorName _colorWhenUnCheck = ColorName.HunShiBlue;
	public ColorName _colorWhenUnCheckEffect = ColorName.Black;

	public void Init(int nRankId, int nInitRank = 101)
	{
		if (!RankConfig.dic.ContainsKey(nRankId))
		{
			return;
		}

		if (nRankId == nInitRank)
		{
			// Expects an Elem_RankTypeTab among the parents; without one this dereferences null.
			Elem_RankTypeTab tab = GetComponentInParent<Elem_RankTypeTab>();
			tab._toggle.startsActive = true;
		}

		RankConfig rankConfig = RankConfig.dic[nRankId];
		_lbName.text = Localization.Get(rankConfig.rankName);
		SetItemData(nRankId);
	}

	public void OnToggleValueChanged(bool bToggle)
	{
		if (bToggle)
		{
			RankListManager.Instance.RankId = GetItemData();
			// Resetting the page makes each rank switch start at the first page.
			RankListManager.Instance.CurPageIndex = 1;
			RankListManager.Instance.Req_GainRankList();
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

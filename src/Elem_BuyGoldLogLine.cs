/*
 * List row for one gold purchase record: diamonds spent, gold gained and, when above zero, a crit
 * multiplier coloured by band.
 */
using UnityEngine;

public class Elem_BuyGoldLogLine : UIControl_ListItemBase {
	public Elem_ResLine _lineDiamond = null;
	public Elem_ResLine _lineGold = null;
	public UILabel _lbBaoJi = null;
	
	// 暴击颜色
	public Color _colorBaoji1_3 = Color.yellow;
	public Color _colorBaoji4_6 = Color.magenta;
	public Color _colorBaoji7_10 = Color.red;

	
	public void Init(int nDiamongCount, int nGoldCount, int nBaoji) {
		_lineDiamond.InitSet(BankItemID.Diamond, nDiamongCount);
		_lineGold.InitSet(BankItemID.Gold, nGoldCount);
		// A value of zero or less means no crit, and the label is hidden.
		if (nBaoji <= 0)
		{
			_lbBaoJi.gameObject.SetActive(false);
		}
		else
		{
			_lbBaoJi.gameObject.SetActive(true);
			_lbBaoJi.text = string.Format(Localization.Get("baojibeishu"), nBaoji);
			// The bands are 1–3, 4–6 and 7 or more. For example, 5 gets the middle colour.
			if (nBaoji < 4)
			{
				_lbBaoJi.gradientBottom = _colorBaoji1_3;
			}
			else if (nBaoji < 7)
			{
				_lbBaoJi.gradientBottom = _colorBaoji4_6;
			}
			else
			{
				_lbBaoJi.gradientBottom = _colorBaoji7_10;
			}
		}
	}
}

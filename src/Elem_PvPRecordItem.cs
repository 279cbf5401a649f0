/*
 * Battle record row: sets the win or loss icon, arrow and colour, hides the arrow count when it is
 * zero, and shows the hero icon, level, name and elapsed time.
 */
using UnityEngine;

public class Elem_PvPRecordItem : UIControl_ListItemBase
{
	public UISprite _spResIcon;
	public UISprite _spArrow;
	public UILabel _lbArrowNum;
	public Elem_HeroIconCircle _heroIcon;
	public UILabel _lbLv;
	public UILabel _lbName;
	public UILabel _lbTime;

	public void Init(bool bWin, int nArrowNum, int nHeroIcon, int nHeroFrameId, int nLv, string strName, int nTime)
	{
		_lbArrowNum.text = nArrowNum.ToString();

		if (bWin)
		{
			_spResIcon.spriteName = "PKWin";
			_spArrow.spriteName = "PKArrowUp";
			ToolsUseful.SetLabelColor(_lbArrowNum, ColorName.CustomGreen, ColorName.GreenOutLine);
		}
		else
		{
			_spResIcon.spriteName = "PKLose";
			_spArrow.spriteName = "PKArrowDown";
			ToolsUseful.SetLabelColor(_lbArrowNum, ColorName.CustomRed, ColorName.OrangeOutLine);
		}

		// A zero count hides both the arrow and its number, whether the battle was won or lost.
		if (nArrowNum == 0)
		{
			_spArrow.gameObject.SetActive(false);
			_lbArrowNum.gameObject.SetActive(false);
		}
		else
		{
			_spArrow.gameObject.SetActive(true);
			_lbArrowNum.gameObject.SetActive(true);
		}

		_heroIcon.Init(nHeroIcon, nHeroFrameId);

		_lbLv.text = nLv.ToString();

		_lbName.text = strName;

		_lbTime.text = GenerateTimeShow(nTime);
	}

	/// <summary>
	/// Picks the largest unit: days from 86400 s, hours from 3600 s, otherwise minutes. Values
	/// under 60 are raised to 60 so at least one minute shows. For example, 7200 gives 2 hours, 59
	/// gives 1 minute and 119 gives 1 minute.
	/// </summary>
	private string GenerateTimeShow(int nTotalSec)
	{
		if (nTotalSec >= 86400)
		{
			return string.Format(Localization.Get("Xtianqian"), nTotalSec / 86400);
		}
		else if (nTotalSec >= 3600 && nTotalSec < 86400)
		{
			return string.Format(Localization.Get("Xxiaoshiqian"), nTotalSec / 3600);
		}
		else if (nTotalSec < 3600)
		{
			if (nTotalSec < 60)
			{
				nTotalSec = 60;
			}
			return string.Format(Localization.Get("Xfenzhongqian"), nTotalSec / 60);
		}

		return nTotalSec.ToString();
	}
}

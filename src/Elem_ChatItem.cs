/*
 * Fills one chat list row with the sender's avatar, level and name, the message time and text, and
 * gives the position for the next row.
 */
using UnityEngine;
using System;

public class Elem_ChatItem : UIControl_ListItemBase
{
	public		Elem_HeroIconCircle	_hero;
	public		UILabel				_lbLv;
	public		UILabel				_lbName;
	public		UILabel				_lbTime;
	public		UILabel				_lbContent;
	public		UIWidget			_seg;

	private 	Vector3				_posNext 		= Vector3.zero;
	
	public void	Init(int nHeroHeadId, int nHeroFrameId, int nLv, string strName, uint nTime, string strContent)
	{
		_hero.Init(nHeroHeadId, nHeroFrameId);
		_lbLv.text = nLv.ToString();
		_lbName.text = strName;
		DateTime dt = ToolsUseful.ConvertIntDateTime((double)nTime);
		// Zero-padded hours and minutes, so hour 9 and minute 5 show as "09:05".
		_lbTime.text = dt.Hour.ToString().PadLeft(2, '0') + ":" + dt.Minute.ToString().PadLeft(2, '0');
		_lbContent.text = strContent;
		this.SetItemData((int)nTime);
	}

	public Vector3 	GetNextItemPos()
	{
		_posNext = this.transform.position;
		// World-space x and z of this row, with the separator's y.
		_posNext.y = _seg.transform.position.y;
		return _posNext;
	}
}

/*
 * Shows one starting-hero choice as head and frame sprites read from game config. When selected it
 * tints them white and runs the toggle delegates; when deselected it tints them gray.
 */
using UnityEngine;
using System.Collections.Generic;
using ConfigData;
using DataFormat;

public class Elem_ChooseCharFrame : MonoBehaviour
{
	public 		UISprite	_head;
	public 		UISprite	_frame;
	public 		int			_nInitIndex;

	private 	int 		_nHeroId = 0;

	public 		List<EventDelegate>	_ActionOnToggleTrue;

	public 		int 		HeroId{get{return _nHeroId;}}
	
	#region LIFE_CYCLE
	void Awake()
	{
		// Init runs at Awake with the inspector index, so the sprites are set before any toggle.
		this.Init(_nInitIndex);
	}
	#endregion
	
	public	void	Init(int nIndex)
	{
		_nHeroId = (int)GameDefine.dic[(int)GAME_DEFINE.DEFINE_TYPE_STARTING_HERO].defineNum[nIndex];
		// Every choice takes its frame ID from entry 0, while the hero and head IDs use nIndex.
		// Sprites change only when the ID exists in its config table.
		int nFrameId = (int)GameDefine.dic[(int)GAME_DEFINE.DEFINE_TYPE_INIT_CHARACTER_AVATOR_FRAME_ID].defineNum[0];
		if(HeadFrame.dic.ContainsKey(nFrameId))
		{
			_frame.spriteName = HeadFrame.dic[nFrameId].frameFileName;
		}

		int nHeadId = (int)GameDefine.dic[(int)GAME_DEFINE.DEFINE_TYPE_STARTING_HERO_AVATOR_ICON_ID].defineNum[nIndex];
		if(HeadIcon.dic.ContainsKey(nHeadId))
		{
			_head.spriteName = HeadIcon.dic[nHeadId].iconCircleName;
		}
	}

	public void OnToggle(bool bIsSel)
	{
		if(bIsSel)
		{
			_frame.color = ColorFactory.GetColor(ColorName.White);
			_head.color = ColorFactory.GetColor(ColorName.White);
			EventDelegate.Execute(_ActionOnToggleTrue);
		}
		else
		{
			_frame.color = ColorFactory.GetColor(ColorName.Gray);
			_head.color = ColorFactory.GetColor(ColorName.Gray);
		}
	}
}

/*
 * Gates a button on player level. _trName is shown only while playerLevel is at least
 * _nCheckLevel, and this is refreshed on enable and whenever PlayerInfo raises its level-change
 * event. A click either runs _eventCheckPass or shows a two-second message.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_LevelLimitCheck : MonoBehaviour
{
	public int _nCheckLevel;
	public Transform _trName;
	public List<EventDelegate> _eventCheckPass;
	
	void OnEnable()
	{
		UpdateNameShow();
		
		// Unsubscribed in OnDisable, so disabled objects stop reacting.
		PlayerInfo.Instance().Player_Level_Change_Event += OnChangePlayerLevel;
	}
	
	void OnDisable()
	{
		PlayerInfo.Instance().Player_Level_Change_Event -= OnChangePlayerLevel;
	}
	
	void OnChangePlayerLevel()
	{
		UpdateNameShow();
	}
	
	void UpdateNameShow()
	{
		if (PlayerInfo.Instance().playerLevel >= _nCheckLevel)
		{
			_trName.gameObject.SetActive(true);
		}
		else
		{
			_trName.gameObject.SetActive(false);
		}
	}
	
	public void OnClickCheckLimit()
	{
		if (PlayerInfo.Instance().playerLevel >= _nCheckLevel)
		{
			EventDelegate.Execute(_eventCheckPass);
		}
		else
		{
			string temp = string.Format(Localization.Get("tishi_jianzhudengjixianzhi"),_nCheckLevel);
			MessageBox.instance.ShowMessage(temp, 2.0f);
		}
	}
}

/*
 * Portrait of a PvP hero that shows its HP and a dead mask. Init binds the item to a hero id,
 * removes the hurt handler from the previously bound hero, and hooks the new hero's health events
 * so later hits redraw the HP. The local player's item uses a progress bar; other items use a
 * percent label.
 */
using UnityEngine;

public class Elem_PvPHeroItem : MonoBehaviour
{
	public bool _bIsCurPlayer;//Is Mine


	public UISprite _spHead;
	public UISprite _spHeadDeadMask;
	public UISprite _spSkeleton;

	public UIProgressBar _hpBar;

	public UILabel _lbHp;


	private int _nHeroId;

	/// <summary>
	/// RunPlayerController
	/// </summary>
	public int HeroId
	{
		get
		{
			return _nHeroId;
		}
	}

	public void Init(int nHeroID)
	{
		// An id of 0 means no hero is bound yet, so there is nothing to unhook.
		if (_nHeroId != 0)
		{
			RunPlayerController heroCtrl = PvPManager.Instance.PlayerTeam.GetHeroPlayer(_nHeroId);
			if (heroCtrl != null)
			{
				heroCtrl.myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
			}
		}

		_nHeroId = nHeroID;
		_spHead.spriteName = "battle_" + Hero.dic[nHeroID].heroIcon;
		_spHeadDeadMask.spriteName = _spHead.spriteName;

		_spHeadDeadMask.enabled = false;
		_spSkeleton.enabled = false;

		RunPlayerController heroPlayer = PvPManager.Instance.PlayerTeam.GetHeroPlayer(nHeroID);
		if (!ToolsUseful.CheckNull(heroPlayer, "PVP Hero is cant't find , his id is : " + nHeroID))
		{
			SetHeroHP(heroPlayer.myRunhealth.curHealth, heroPlayer.myRunhealth.totalHealth);
			heroPlayer.myRunhealth._event._eventOnHurt += _event__eventOnHurt;
		}
	}

	private void SetHeroHP(float fCur, float fMax)
	{
		if (fCur < 0f)
		{
			fCur = 0f;
		}

		// For example, 30 of 120 gives a bar value of 0.25 or the label "25"; the int cast
		// truncates.
		if (_bIsCurPlayer)
		{
			_hpBar.value = fCur / fMax;
		}
		else
		{
			_lbHp.text = ((int)(fCur / fMax * 100f)).ToString();
		}

		// Because negative HP was clamped to 0 above, overkill also counts as dead.
		if(fCur == 0f)
		{
			Update_Dead(true);
		}
		else
		{
			Update_Dead(false);
		}
	}

	private void Update_Dead(bool bDead)
	{
		_spHeadDeadMask.spriteName = _spHead.spriteName;
		_spHeadDeadMask.enabled = bDead;
		_spSkeleton.enabled = bDead;
	}

	private void _event__eventOnHurt(float fOff, float fCur, float fMax, int nSkillID)
	{
		SetHeroHP(fCur, fMax);
	}
}

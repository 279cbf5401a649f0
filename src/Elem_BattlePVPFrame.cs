/*
 * PvP battle HUD. It shows one head item per hero in PvPManager's list and starts the match
 * countdown when the game-start event arrives. It pauses the countdown when the match ends and
 * swaps two head items when the player team switches heroes. Handlers are attached in Awake and
 * detached in OnDestroy, and Init must be called to fill the items.
 */
using UnityEngine;

public class Elem_BattlePVPFrame : MonoBehaviour {
	public Transform[] _needInactive = null;
	public Elem_PvPHeroItem[] _pvpPlayerItem = null;
	public Elem_TimeCoolDownLabel _lbTimeCoolDown = null;
	#region 游戏中方法
	private bool _bStart = false;



	void Awake() {
		// Hidden until OnStartGame, so no countdown appears before the match starts.
		_lbTimeCoolDown.gameObject.SetActive(false);

		// The start handler removes itself on its first call, so the countdown starts at most once
		// per subscription; OnDestroy removes it if it has not fired yet.
		GlobalDelegate.Instacne().On_StartGame_StartControl += OnStartGame;

		PvPManager.Instance._event._eventOnPvPEnd += _event__eventOnPvPEnd;
		PvPManager.Instance.PlayerTeam._event._eventOnSwitchHero += _event__eventOnSwitchHero;
	}

	void OnDestroy() {
		GlobalDelegate.Instacne().On_StartGame_StartControl -= OnStartGame;
		PvPManager.Instance._event._eventOnPvPEnd -= _event__eventOnPvPEnd;
		PvPManager.Instance.PlayerTeam._event._eventOnSwitchHero -= _event__eventOnSwitchHero;
	}

	/// <summary>
	/// Slots past HeroIDList.Count are hidden. For example, with 5 items and 3 heroes, items 0–2
	/// are shown and initialised and items 3–4 are hidden.
	/// </summary>
	public void Init() {
		for (int i = 0; i < _needInactive.Length; i++) {
			_needInactive[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < _pvpPlayerItem.Length; i++) {
            try{
                if (i >= PvPManager.Instance.HeroIDList.Count){
                   _pvpPlayerItem[i].gameObject.SetActive(false); 
                   continue;
                }            
                
                _pvpPlayerItem[i].gameObject.SetActive(true);
                _pvpPlayerItem[i].Init(PvPManager.Instance.HeroIDList[i]);
            }
            catch (System.Exception)
            {
                // A failure on one slot is only logged, and the loop continues with the next slot.
                Debug.LogWarning("<color=orange>[Warning]</color>---WhatHappend:" + PvPManager.Instance.HeroIDList.Count + " i:"+i);
            }
			
		}
	}

	#region 游戏开始倒计时
	void OnStartGame() {
		GlobalDelegate.Instacne().On_StartGame_StartControl -= OnStartGame;
		 Debug.LogWarning("<color=orange>[Warning]</color>---}}}}}}}}}}{{{{{{{{{{{{{{{{{{{{{{{{{{{{开始倒计时！！！！");
		_lbTimeCoolDown.gameObject.SetActive(true);
		// When the countdown completes, the arena challenge is ended with the copy's used time and
		// a code of 2.
		_lbTimeCoolDown.Init((int)GameDefine.dic[34].defineNum[0], ()=>{
			ArenaManager.Instance.Req_ArenaChallengeEnd(GameManager.Instance.copyUsedTime, 2);
		});
		_lbTimeCoolDown.StartCoolDown();
	}
	#endregion



	#region 切换英雄准备
	/// <summary>
	/// Finds the items showing the leaving and entering heroes and re-initialises each one with the
	/// other's id, so their slots trade places. Both heroes are expected to be shown by some item.
	/// </summary>
	void SwitchHeroHead(int nExitHeroId, int nEnterHeroId) {
		Elem_PvPHeroItem itemExit = null;
		Elem_PvPHeroItem itemEnter = null;
		for (int i = 0; i < _pvpPlayerItem.Length; i++) {
			if (_pvpPlayerItem[i].HeroId == nExitHeroId) {
				itemExit = _pvpPlayerItem[i];
			}

			if (_pvpPlayerItem[i].HeroId == nEnterHeroId) {
				itemEnter = _pvpPlayerItem[i];
			}
		}

		itemExit.Init(nEnterHeroId);
		itemEnter.Init(nExitHeroId);
	}
	#endregion
	#endregion


	#region 战斗事件
	void _event__eventOnPvPEnd(bool bWin) {
		// The countdown is paused whatever the result; bWin is not used.
		_lbTimeCoolDown.Paused();
	}

	void _event__eventOnSwitchHero(int nExitHeroId, int nEnterHeroId) {
		Debug.LogWarning("<color=orange>[Warning]</color>---交换！！！: " + nExitHeroId + " <===> " + nEnterHeroId);
		SwitchHeroHead(nExitHeroId, nEnterHeroId);
	}
	#endregion
}

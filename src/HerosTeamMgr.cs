/*
 * Regular-mode team manager that takes the team's hero IDs from PublicHolder's GlobalData and hero
 * data from the HeroInfo singleton. SetAllHeros creates one prefab per ID, records each hero's
 * name-to-ID pair in GameManager and puts the first hero on stage. OnStart then gives each
 * controller its ID and skills, takes them all off stage and puts the lead back. SwitchPlayer uses
 * ActionManager.Instance for cooldowns.
 */
using UnityEngine;
using System.Collections.Generic;
using DataFormat;

public class HerosTeamMgr : HeroTeamMgrBase
{
	public HerosTeamMgr () : base ()
	{
	}

	public override void OnStart ()
	{
		for (int i = 0; i < curPlayers.Length ; i++) {
			
			// HeroIDList index i matches curPlayers[i] because SetAllHeros created the controllers
			// in that same order.
			curPlayers[i].shootController.heroID = PublicHolder.Instance.GlobalData.HeroIDList[i];
			curPlayers[i].heroID = PublicHolder.Instance.GlobalData.HeroIDList[i];
			curPlayers[i].shootController.InitSkillId(PublicHolder.Instance.GlobalData.HeroIDList);
			curPlayers[i].SetUnStage();
		}

		curPlayer.SetOnStage (true);
	}

	public override void SetAllHeros (int []_defaultPlayerList)
	{
		if (PublicHolder.Instance.GlobalData.HeroIDList.Count == 0) {
			PublicHolder.Instance.GlobalData.HeroIDList = new List<int> (_defaultPlayerList);
		}

		// Defaults are added only when the dictionary is empty, so any stored ID not in
		// _defaultPlayerList must already have an entry.
		if (HeroInfo.Instance().heroProperDic.Count == 0) {
			for(int i = 0 ; i < _defaultPlayerList.Length ;i ++)
			{
				HeroInfo.Instance().heroProperDic[_defaultPlayerList[i]] = new HeroProperty(_defaultPlayerList[i]);
			}
		}

		
		curPlayers = new RunPlayerController[PublicHolder.Instance.GlobalData.HeroIDList.Count];


		for (int i = 0; i < curPlayers.Length; i++) {
		
			Object temp = Resources.Load("Prefabs/player/" + HeroInfo.Instance().heroProperDic[PublicHolder.Instance.GlobalData.HeroIDList[i]].heroProfeb);
			
			GameObject hero = Object.Instantiate(temp, GameManager.self.startPosition.position , Quaternion.identity) as GameObject;
			
			hero.name = HeroInfo.Instance().heroProperDic[PublicHolder.Instance.GlobalData.HeroIDList[i]].heroProfeb;
			// Every hero is parked off the play area; only the first one is moved back to the
			// start position below.
			hero.transform.localPosition = new Vector3(-999f, -999f, GameManager.self.startPosition.position.z);


	
			curPlayers[i] = hero.GetComponent<RunPlayerController>();

			// The key is the instance name, which is the prefab name, so two heroes sharing a
			// heroProfeb share one key and the later one wins.
			GameManager.self.heroInfoDic[hero.name] = PublicHolder.Instance.GlobalData.HeroIDList[i];


			curPlayers[i].myHeroProperty = HeroInfo.Instance().heroProperDic[PublicHolder.Instance.GlobalData.HeroIDList[i]];

		}

		curPlayer = curPlayers [0];
		curPlayer.transform.localPosition = GameManager.self.startPosition.position;
		curPlayer.isOnStage = true;
		curPlayer.skillController.isOnStage = true;
	}
	
	public override void SwitchPlayer (int nEnterHeroID, bool bUseDefaultReplacePos = true, bool bIsInitiative = true)
	{
		if (curPlayer.heroID == nEnterHeroID)
			return;
		
		if (bIsInitiative) {//主动方法调用的不能随便播放CD.
			if (ActionManager.Instance.IsCooldownFinished (Hero.dic [nEnterHeroID].CDTimeId) == false)
				return;
		} else {//被动调用的马上停止
			ActionManager.Instance.StopAction (Hero.dic [nEnterHeroID].CDTimeId);
		}

		// This check comes after the cooldown branch, so in a reward scene a call without
		// bIsInitiative has already stopped the entering hero's cooldown before returning.
		if (GameManager.Instance.isRewardScene) {
			return;
		}

		RunPlayerController enterPlayer = GetHeroPlayer (nEnterHeroID);

		if (enterPlayer.CanEnterStage (true) == false || curPlayer.CanExitStage () == false)
			return;
		
		if (bUseDefaultReplacePos) {
			// The entering hero takes the outgoing hero's current position.
			ReplacePosition = curPlayer.transform.position;
		}
		
		curPlayer.stateExitStage._willEnterPlayer = enterPlayer;
		_event.OnSwitchHeroEvent (curPlayer.heroID, enterPlayer.heroID);
		// Only switches made with bIsInitiative set start the outgoing hero's cooldown and count
		// toward sucChangeHeroNums.
		if (bIsInitiative) {
			ActionManager.Instance.PlayAction (Hero.dic [curPlayer.heroID].CDTimeId);
			GameManager.self.sucChangeHeroNums ++;
		}
		
		curPlayer.ChangeState(RunPlayerController.States.ExitStage);
		
	}








}

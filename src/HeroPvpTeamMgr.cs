/*
 * Builds and runs the PvP team of AI heroes, keeping its data in PvPManager instead of the regular
 * game singletons. SetAllHeros fills PvPManager.HeroIDList and HeroInfo.heroProperDic, using
 * default properties in a test game and the arena challenge brief otherwise. It then creates one
 * PVPAI prefab per ID and puts the first hero on stage. OnStart must follow it: it gives each
 * controller its ID and skills, takes every hero off stage, then puts the lead back in Prepare.
 * SwitchPlayer and StartEnterCD run cooldowns through PvPManager's own ActionManager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DataFormat;
using sysaria;

public class HeroPvpTeamMgr : HeroTeamMgrBase
{
	public HeroPvpTeamMgr () : base ()
	{
	}

	/// <summary>
	/// Any exception during setup is caught and ends the session through ClientAssistant's
	/// Game_Pause_Exit, called with the player ID and a fixed code, instead of propagating.
	/// </summary>
	public override void SetAllHeros (int[] _defaultPlayerList)
	{
		try {
			base.SetAllHeros (_defaultPlayerList);

			// Seeds the ID list only when it is empty; in a non-test game the list is cleared and
			// refilled from the argument below, so this seed matters only in a test game.
			if (PvPManager.Instance.HeroIDList.Count == 0) {
				PvPManager.Instance.HeroIDList = new List<int> (_defaultPlayerList);
			}
			if (GameManager.self._bIsTestGame) {

				// Test games get default HeroProperty entries, and only when the dictionary is
				// still empty, so existing entries are kept.
				if (PvPManager.Instance.HeroInfo.heroProperDic.Count == 0) {
					for (int i = 0; i < _defaultPlayerList.Length; i++) {
						PvPManager.Instance.HeroInfo.heroProperDic [_defaultPlayerList [i]] = new HeroProperty (_defaultPlayerList [i]);
					}
				}
			} else {
				PvPManager.Instance.HeroIDList.Clear ();
				for (int i = 0; i < _defaultPlayerList.Length; i++) {
					PvPManager.Instance.HeroIDList.Add (_defaultPlayerList [i]);
					Debug.Log ("PvPTeamID" + i + ":" + _defaultPlayerList [i]);
				}


				for (int i = 0; i < _defaultPlayerList.Length; i++) {

					// The brief at index i pairs with the ID at the same index, so
					// LstPVPChallengeHeros needs at least as many entries as _defaultPlayerList; a
					// shorter list throws and lands in the catch.
					player_herobrief_item item = ArenaManager.Instance.LstPVPChallengeHeros [i];

					user_pet_info_item pet_item = null;

					// A pet record is built only for a nonzero petid, otherwise null is passed on;
					// up to four peteqvect IDs fill suit_1 to suit_4 in order.
					if (item.petid != 0) {
						pet_item = new user_pet_info_item ();

						pet_item.petid = item.petid;
						pet_item.level = item.petlevel;
						pet_item.rank = item.petrank;

						pet_item.star = item.petstar;

						if (item.peteqvect.Count > 0)
							pet_item.suit_1 = item.peteqvect [0].id;
						if (item.peteqvect.Count > 1)
							pet_item.suit_2 = item.peteqvect [1].id;
						if (item.peteqvect.Count > 2)
							pet_item.suit_3 = item.peteqvect [2].id;
						if (item.peteqvect.Count > 3)
							pet_item.suit_4 = item.peteqvect [3].id;

						pet_item.heroid = item.heroid;
					}

					// Each skill is copied with id fixed at 0, plus the brief's heroid and the
					// skill's id and level.
					List<user_hero_skill_itemdata> skilllist = new List<user_hero_skill_itemdata> ();
					for (int j = 0; j < item.skillvect.Count; j++) {
						user_hero_skill_itemdata skillitem = new user_hero_skill_itemdata ();
						skillitem.id = 0;
						skillitem.heroid = item.heroid;
						skillitem.skillid = item.skillvect [j].id;
						skillitem.level = item.skillvect [j].level;
						skilllist.Add (skillitem);
					}


					// The six ipvect slots take the IDs in order, and any slot past the list's
					// length gets 0: a two-entry list gives id, id, 0, 0, 0, 0.
					PvPManager.Instance.HeroInfo.heroProperDic [_defaultPlayerList [i]] = new HeroPvPProperty (-1, (int)item.heroid, 0,
						(int)item.star, (int)item.rank, 0, (int)item.level,
						(int)(item.ipvect.Count > 0 ? item.ipvect [0].id : 0),
						(int)(item.ipvect.Count > 1 ? item.ipvect [1].id : 0),
						(int)(item.ipvect.Count > 2 ? item.ipvect [2].id : 0),
						(int)(item.ipvect.Count > 3 ? item.ipvect [3].id : 0),
						(int)(item.ipvect.Count > 4 ? item.ipvect [4].id : 0),
						(int)(item.ipvect.Count > 5 ? item.ipvect [5].id : 0),
						false, 0, 0, pet_item, skilllist
					);

					// Only the first weapon and the first widget entry are used; an empty list
					// gives 0.
					PvPManager.Instance.HeroInfo.heroProperDic [_defaultPlayerList [i]].weaponID = (int)(item.weaponvect.Count > 0 ? item.weaponvect [0].id : 0);
					PvPManager.Instance.HeroInfo.heroProperDic [_defaultPlayerList [i]].widgetID = (int)(item.widgetvect.Count > 0 ? item.widgetvect [0].id : 0);
				}
			}

			// One slot per ID in HeroIDList, so heroProperDic must hold an entry for each of them.
			curPlayers = new RunPlayerController[PvPManager.Instance.HeroIDList.Count];

			for (int i = 0; i < curPlayers.Length; i++) {

				UnityEngine.Object temp = Resources.Load ("Prefabs/player/" + PvPManager.Instance.HeroInfo.heroProperDic [PvPManager.Instance.HeroIDList [i]].heroProfeb + "PVPAI");

				GameObject hero = UnityEngine.Object.Instantiate (temp, GameManager.self.startPosition.position, Quaternion.identity) as GameObject;

				hero.transform.eulerAngles = new Vector3 (0f, 180f, 0f);

				hero.name = PvPManager.Instance.HeroInfo.heroProperDic [PvPManager.Instance.HeroIDList [i]].heroProfeb + "PVPAI";

				// Parks each hero at -999, -999, keeping the start z; only the lead hero is moved
				// back below.
				hero.transform.localPosition = new Vector3 (-999f, -999f, GameManager.self.startPosition.position.z);

				curPlayers [i] = hero.GetComponent<RunPlayerController> ();
				curPlayers [i].SetTeam (PvPManager.Instance.PlayerTeam);

				hero.GetComponent<RunPlayerController> ().myHeroProperty = PvPManager.Instance.HeroInfo.heroProperDic [PvPManager.Instance.HeroIDList [i]];
			}
				
			// The first ID in HeroIDList is the lead, marked on stage in both the controller and
			// its skill controller.
			curPlayer = curPlayers [0];
			curPlayer.transform.localPosition = GameManager.self.startPosition.position;
			curPlayer.isOnStage = true;
			curPlayer.skillController.isOnStage = true;

		} catch (Exception ex) {
			ClientProvider.ClientAssistant.Instance ().Game_Pause_Exit ((uint)PlayerInfo.Instance ().playerId, System.Convert.ToUInt32 ("FFFFFF01", 16), true);
		}
	}

	public override void OnStart ()
	{
		base.OnStart ();
		for (int i = 0; i < curPlayers.Length; i++) {
			// Each hero gets its own try block, so a failure logs the index and array length and
			// the loop goes on.
			try {
				
				curPlayers [i].shootController.isPVPAI = true;
				curPlayers [i].shootController.heroID = PvPManager.Instance.HeroIDList [i];
				curPlayers [i].heroID = PvPManager.Instance.HeroIDList [i];
				// InitSkillId receives the whole team's ID list, not just this hero's ID.
				curPlayers [i].shootController.InitSkillId (PvPManager.Instance.HeroIDList);
				curPlayers [i].SetUnStage ();
			} catch (Exception ex) {
				Debug.LogWarning ("<color=orange>[Warning]</color>---" + i + " Length:" + curPlayers.Length);
			}
		}
		curPlayer.SetOnStage (true);
		curPlayer.GetComponent<PVPAI> ().ChangeState (PVPAI.States.Prepare);
	}

	public override void SwitchPlayer (int nEnterHeroID, bool bUseDefaultReplacePos = true, bool bIsInitiative = true)
	{
		// Returns early when the hero is already on stage, when a switch made with bIsInitiative
		// set finds the entering hero's cooldown still running, or when either hero refuses the
		// stage change.
		if (curPlayer.heroID == nEnterHeroID)
			return;

		if (bIsInitiative) {//主动方法调用的不能随便播放CD.
			if (PvPManager.Instance.ActionManager.IsCooldownFinished (Hero.dic [nEnterHeroID].CDTimeId) == false)
				return;
		} else {//被动调用的马上停止
			PvPManager.Instance.ActionManager.StopAction (Hero.dic [nEnterHeroID].CDTimeId);
		}

		// GetHeroPlayer returns null for an ID that is not in curPlayers, so nEnterHeroID must
		// belong to the team.
		RunPlayerController enterPlayer = GetHeroPlayer (nEnterHeroID);

		if (enterPlayer.CanEnterStage (true) == false || curPlayer.CanExitStage () == false)
			return;

		if (bUseDefaultReplacePos) {

			//横向比例，保证距离出场位置最近

		
			Vector3 thisPlayerview = Camera.main.WorldToViewportPoint (curPlayer.transform.position);

			// The replace point sits 70% across and 70% up the main camera's viewport at the
			// current hero's depth, and its z comes from playerZ.
			Vector3 vec = Camera.main.ViewportToWorldPoint (new Vector3 (0.7f, 0.7f, thisPlayerview.z));

		
			ReplacePosition = new Vector3 (vec.x, vec.y, curPlayer.playerZ);
		}


		// The exiting hero's ExitStage state keeps the incoming hero. Before that state is
		// entered, the switch event fires, a switch made with bIsInitiative set starts the
		// outgoing hero's cooldown, and the outgoing hero's buffs are cleared.
		curPlayer.stateExitStage._willEnterPlayer = enterPlayer;
		_event.OnSwitchHeroEvent (curPlayer.heroID, enterPlayer.heroID);
		if (bIsInitiative) {
			PvPManager.Instance.ActionManager.PlayAction (Hero.dic [curPlayer.heroID].CDTimeId);
		}
		curPlayer.runBuffMgr.ClearBuff ();
		curPlayer.ChangeState (RunPlayerController.States.ExitStage);

	}

	public override void StartEnterCD ()
	{
		//上来就要播放所有的UI CD
		int commonCDTime = (int)GameDefine.dic [30].defineNum [0];

		for (int i = 0; i < curPlayers.Length; i++) {
			if (curPlayers [i] != curPlayer) {
				// Same as the base version except that cooldowns start on PvPManager's
				// ActionManager instead of ActionManager.Instance.
				PvPManager.Instance.ActionManager.StartCD (Hero.dic [curPlayers [i].heroID].CDTimeId, commonCDTime);
			}
		}
	
	}
}

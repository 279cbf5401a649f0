/*
 * Battle HUD entry for one hero, showing portrait, HP bar and percentage, a death overlay, a
 * switch cooldown dial and, for the current player, buff icons. InitHeroData binds a hero id,
 * detaches from the previous hero, reads starting HP and MP and subscribes to that hero's hurt, MP
 * and buff events. Cooldown progress arrives through ActionManager events subscribed in Start.
 * Clicking the entry asks the team to switch to this hero.
 */
using UnityEngine;

public class BattleCharInfoItem : MonoBehaviour 
{
	public UISprite charIcon_UIspriteDead;
    public UISprite charIcon_UIsprite;
	public UISprite spDeadIcon;
	
	public UISprite hp_UIsprite;
	public UILabel hp_percent_UIlabel;
	
	public UISprite CDCircle_UIsprite;
	public UISprite CDCk;
	public UILabel cdNum;
	
	/// <summary>
	/// Selects the detailed mode: HP with one decimal plus live buff icons; other entries show a
	/// whole-number percentage and no buffs.
	/// </summary>
	public bool _bIsCurPlayer = false;
	public Elem_FillAmountPos _hpEffect;
	public Elem_FillAmountPos _mpEffect;
	
	public Elem_BattleBuffIcon _prefabBuff;
	public UIControl_List _lstBuff;
	private int _nHeroID;
	public int HeroID
	{ get{ return _nHeroID; } }
	
	void Start()
	{
		// These events are global and the handlers filter them by this hero's CDTimeId, so
		// InitHeroData must have set the id before any action event arrives.
		ActionManager.Instance._event._eventOnActionStart += _event__eventOnActionStart;
		ActionManager.Instance._event._eventOnActionUpdate += _event__eventOnActionUpdate;
	}
	
	
	void OnDestroy()
	{
		ActionManager.Instance._event._eventOnActionStart -= _event__eventOnActionStart;
		ActionManager.Instance._event._eventOnActionUpdate -= _event__eventOnActionUpdate;
	}
	
	void _event__eventOnActionStart (int nActID)
	{
		if( nActID != Hero.dic[_nHeroID].CDTimeId ) { return; }
		
		StartSwitchCD();
	}
	
	void _event__eventOnActionUpdate (int nActID)
	{
		if( nActID != Hero.dic[_nHeroID].CDTimeId ) { return; }

		if( ActionManager.Instance.IsCooldownFinished(nActID) ) { 
			Debug.Log("CD完成！！！！！！！！");
			EndSwitchCD();
		}
		else { 
			CDCircle_UIsprite.fillAmount = ActionManager.Instance.GetLeftPercent(nActID);
			// Integer division drops the fraction, so 2500 ms left shows "2".
			int leftCD = ActionManager.Instance.GetCDLeftMS(nActID)/1000;
			cdNum.text=leftCD.ToString();
		}
	}
	
	public void InitHeroData(int nHeroID)
	{
		// Runs before _nHeroID is overwritten, so it detaches handlers from the previously bound
		// hero, not the new one.
		ResetHeroData();
		
		_nHeroID = nHeroID;
		charIcon_UIsprite.spriteName = "battle_" + Hero.dic[nHeroID].heroIcon;
		charIcon_UIspriteDead.spriteName = charIcon_UIsprite.spriteName;
		charIcon_UIspriteDead.enabled = false;
		spDeadIcon.enabled = false;
		
		RunPlayerController hero = GameManager.self.playerTeam.GetHeroPlayer(nHeroID);
		// When CheckNull reports the hero missing, HP, MP and event hookup are skipped, but the
		// icon and cooldown reset still apply.
		if( !ToolsUseful.CheckNull(hero, "Hero is cant't find , his id is : " + nHeroID) ) {
			SetHeroHP(hero.myRunhealth.curHealth, hero.myRunhealth.totalHealth);
			SetHeroMP(hero.PlayerMP, hero.maxMP);
			hero.myRunhealth._event._eventOnHurt += _event__eventOnHurt;
			hero._event._eventOnChangedMP += _event__eventOnChangedMP;
			if( _bIsCurPlayer ) {
				InitBuffIconShow(nHeroID);
				hero.runBuffMgr._event._eventOnAddBuff += _event_eventOnBuffAdd;
				hero.runBuffMgr._event._eventOnRemoveBuff += _event_eventOnBuffRemove;
				hero.runBuffMgr._event._eventOnCoverBuff += _event__eventOnCoverBuff;
			}
		}
		
		EndSwitchCD();
	}
	
	void ResetHeroData()
	{
		RunPlayerController hero = GameManager.self.playerTeam.GetHeroPlayer(_nHeroID);
		if( hero == null ) { return; }
		
		hero.myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
		hero._event._eventOnChangedMP -= _event__eventOnChangedMP;
		// Buff handlers are removed even for entries that never added them; removing an absent
		// delegate does nothing in C#.
		hero.runBuffMgr._event._eventOnAddBuff -= _event_eventOnBuffAdd;
		hero.runBuffMgr._event._eventOnRemoveBuff -= _event_eventOnBuffRemove;
		hero.runBuffMgr._event._eventOnCoverBuff -= _event__eventOnCoverBuff;
		
		if( _lstBuff != null ) {
			_lstBuff.ResetContent();
		}
	}
	
	void InitBuffIconShow(int nHeroId)
	{
		_lstBuff.ResetContent();
		RunPlayerController hero = GameManager.self.playerTeam.GetHeroPlayer(nHeroId);
		foreach( var pkv in hero.runBuffMgr.DictBuffs ) {
			// Icons start from the elapsed fraction, so a buff with 0.25 of its time left is
			// created with 0.75.
			CreateBuffIcon(pkv.Key, 1.0f - pkv.Value.GetLeftTimePer());
		}
	}
	
	void CreateBuffIcon(int nBuffId)
	{
		Elem_BattleBuffIcon item = _lstBuff.CreateAndAddItem(_prefabBuff, null) as Elem_BattleBuffIcon;
		item.Init(nBuffId);
		item.SetItemData(nBuffId);
		_lstBuff.ReSort();
	}
	
	void CreateBuffIcon(int nBuffId, float fLeftCDPer)
	{
		Elem_BattleBuffIcon item = _lstBuff.CreateAndAddItem(_prefabBuff, null) as Elem_BattleBuffIcon;
		item.Init(nBuffId, fLeftCDPer);
		item.SetItemData(nBuffId);
		_lstBuff.ReSort();
	}

	void _event__eventOnHurt (float fOff, float fCur, float fMax, int nSkillID)
	{
		SetHeroHP(fCur, fMax);
	}
	void _event__eventOnChangedMP (float fOff, float fCur, float fMax)
	{
		SetHeroMP(fCur, fMax);
	}
	
	/// <summary>
	/// A re-applied buff resets the first icon with the matching buff id instead of adding a second
	/// one.
	/// </summary>
	void _event__eventOnCoverBuff (BuffBase buff)
	{
		for( int i = 0; i < _lstBuff.ElemCount(); ++i ) {
			if( _lstBuff.GetItemAt(i).GetItemData() == buff.config.buffId ) {
				Elem_BattleBuffIcon bi = _lstBuff.GetItemAt(i) as Elem_BattleBuffIcon;
				bi.Reset(buff.config.buffId);
				break;
			}
		}
	}
	
	void _event_eventOnBuffAdd(BuffBase buff)
	{
		CreateBuffIcon(buff.config.buffId);
	}
	void _event_eventOnBuffRemove (BuffBase buff)
	{
		// Only the first icon with that buff id is removed.
		for( int i = 0; i < _lstBuff.ElemCount(); ++i ) {
			if( _lstBuff.GetItemAt(i).GetItemData() == buff.config.buffId ) {
				_lstBuff.RemoveItemAt(i);
				break;
			}
		}
		_lstBuff.ReSort();
	}
	
	void SetHeroHP(float fCur, float fMax)
	{
		// Negative health is clamped, so the bar and label never go below zero and death is
		// detected at exactly zero.
		if (fCur < 0)
		{
			fCur = 0;
		}
		if( _bIsCurPlayer ) {
			hp_UIsprite.fillAmount = fCur / fMax;
			// 37 of 50 gives fill 0.74 and "74.0" here; the other branch truncates, so 49.95 of 50
			// shows "99".
			hp_percent_UIlabel.text = ( (fCur / fMax) * 100.0f ).ToString("0.0");
		}
		else {
			hp_UIsprite.fillAmount = fCur / fMax;
			hp_percent_UIlabel.text = ( (int)((fCur / fMax) * 100.0f) ).ToString();
		}
		// Runs on every HP update, so a hero whose HP rises above zero has the dead overlay
		// cleared.
		if( fCur == 0.0f ) {
			Update_Dead(true);
		}
		else
		{
			Update_Dead(false);
		}
	}

	void SetHeroMP(float fCur, float fMax)
	{
	}
	
	void StartSwitchCD() 
	{
		CDCk.enabled = true;
		cdNum.enabled = true;
		CDCircle_UIsprite.fillAmount = 0;
		CDCircle_UIsprite.transform.localEulerAngles = Vector3.zero;
		
		EnableClick(false);
	}
	
	void EndSwitchCD() 
	{
		CDCk.enabled = false;
		cdNum.enabled = false;
		CDCircle_UIsprite.fillAmount = 0;
		CDCircle_UIsprite.transform.localEulerAngles = Vector3.zero;
		
		EnableClick(true);
	}
	
	public void EnableClick(bool bEnable) 
	{
	}
	
	public void OnClickHero()
	{
		// The counter rises on any click on a non-current entry, before the checks below that may
		// block the switch.
		if( !_bIsCurPlayer ) { GameManager.self.changeHeroNums ++; }
		
		if( _bIsCurPlayer || PublicHolder.Instance.GlobalData.isBtnNotWork 
		   || GameManager.Instance.playerTeam.curPlayer.IsDeath ) { return; }
		
		Debug.Log("OnClickHero");
		
		if( !GameManager.self.QTEMode ) {
			GameManager.Instance.playerTeam.SwitchPlayer(_nHeroID, true, true);
		}
	}
	
	void Update_Dead(bool bDead)
	{
		charIcon_UIspriteDead.spriteName = charIcon_UIsprite.spriteName;
		charIcon_UIspriteDead.enabled = bDead;
		spDeadIcon.enabled = bDead;
	}
}

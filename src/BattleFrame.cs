/*
 * Drives the battle HUD: hero portraits, skill icons, boss health bar, stage target counter,
 * timer, kill-combo popups, the dash prompt and the jump and fire buttons. OnLoad subscribes
 * handlers to GlobalDelegate, player-team and UnlimitedModeMgr events; each handler reads
 * GameManager or UnlimitedModeMgr state and writes it into labels and sprites, and OnDestroy
 * removes them. InitBattleFrame, InitEndlessBattleFrame or InitPVPBattleFrame selects which target
 * panel is shown and adds that mode's extra subscriptions. Each frame, Update counts down the dash
 * prompt in unscaled time and LateUpdate turns mouse or touch input on the right half of the
 * screen into aim calls on GameManager.
 */
using UnityEngine;

/// <summary>
/// 战斗界面的item管理。
/// 包含管理角色头像界面/boss血条界面/目标/按钮等界面
/// </summary>
public class BattleFrame : IFrame
{
    #region Var
    public Transform trBossHp;
    public UISprite bossHp1_UIsprite;
    public UISprite bossHp2_UIsprite;
    public UISprite bossHp3_UIsprite;
    public UILabel bossHPBarCount_UILabel;
    public UILabel bossName_UILabel;
    public Transform trTarget;
    public Transform trStartPosition;
    public Transform trEndPosition;
    public UILocalize targetText_UIlocalize;
    public TweenAnim_Scale _currentValueChangeAnim;
    public UILabel currentTargetValue_UIlabel;
    public UILabel MaxTargetValue_UIlabel;
    public UILabel currentItemAmount_UIlabel;
    public TweenAnim_Scale currentItemAmountChangeAnim;
    public UILabel currentMinute_UIlabel;
    public UILabel currentSecond_UIlabel;
    public UILabel targetText_UIlabel;
    private string currentTargetText;
    public BattleCharInfoItem[] _players;
    public BattleSkillIconItem[] _skillIcons;
    public BattleSkillIconItem _skillCombileIcon;
    public UISprite Jumpbtn_UIsprite;
    public Collider JumpCollider;
    public UISprite Firebtn_UIsprite;
    public Collider FireCollider;
    public UILabel killAmount_UIlabel;
    /// <summary>
    /// Time of the latest kill in the current chain; every kill inside the window overwrites it, so
    /// the window is measured from the previous kill, not from the first.
    /// </summary>
    private float flKillStartTime;
    /// <summary>
    /// Length of the current kill chain; reset to 1 when a kill arrives after the window has
    /// passed.
    /// </summary>
    private int successiveKillAmount;
    /// <summary>
    /// Chain count already run through CheckAndShowHitCount by the stepping RealShowKillAmount; it
    /// trails successiveKillAmount until the stepping catches up.
    /// </summary>
    private int realKillAmount;
    /// <summary>
    /// True while a RealShowKillAmount Invoke chain is pending, so further kills only raise
    /// successiveKillAmount instead of starting a second chain.
    /// </summary>
    private bool isInRealChangeKillAmount;
    public PlayerStatusSprite _statusFrame;
    public Transform trJumpBtns;
    public Transform trSkillBtns;
    public Transform trRateParent;
    public Transform blackFront;
    public Transform trNormalTarget;
    public Elem_BattleFrameEndless trEndlessTarget;
    public Transform trEndlessGold;
    public UIControl_TweenCountLabel endlessCoin;
    public Elem_EndlessChangeScene _endlessChangeScene;
    public GameObject clockUI;
    public GameObject startDashBt;
    public GameObject endDashBt;
    public GameObject StartDashUI;
    public UISprite startDashTimeSlider;
    /// <summary>
    /// Set by ShowStartDashUI or ShowEndDashUI and cleared by ShowDashEnd; while set, Update drains
    /// the slider and closes the prompt after 3 seconds.
    /// </summary>
    private bool isStartDash;
    private bool isEndDash;
    /// <summary>
    /// Read from Time.unscaledTime, which keeps advancing when Time.timeScale is changed, so the
    /// countdown does not depend on the game's time scale.
    /// </summary>
    private float startDashTime;
    private float endDashTime;
    #endregion
    /// <summary>
    /// Places the cover over the player's time door: the door's world position goes to screen space
    /// through the main camera, then back to world space through the UI camera, and z is forced to
    /// 0 so it sits on the UI plane.
    /// </summary>
    public void ShowBlackCover()
    {
        Vector3 v = Camera.main.WorldToScreenPoint(GameManager.self.curPlayer.timeDoorPos);
        Vector3 v2 = UICamera.mainCamera.ScreenToWorldPoint(v);
        blackCover.gameObject.SetActive(true);
        blackCover.position = new Vector3(v2.x, v2.y, 0);
    }
    public void HideBlackCover()
    {
        blackCover.gameObject.SetActive(false);
    }
    /// <summary>
    /// Cancels the pause first, then records the unscaled start time that Update uses for the 3
    /// second countdown, and shows only the start-dash button in the prompt.
    /// </summary>
    public void ShowStartDashUI()
    {
        GameManager.self.CancelPause();
        isStartDash = true;
        startDashTime = Time.unscaledTime;
        StartDashUI.SetActive(true);
        startDashBt.SetActive(true);
        endDashBt.SetActive(false);
    }
    /// <summary>
    /// Same as ShowStartDashUI but for the end-dash choice: it has its own timestamp and shows only
    /// the end-dash button.
    /// </summary>
    public void ShowEndDashUI()
    {
        GameManager.self.CancelPause();
        isEndDash = true;
        endDashTime = Time.unscaledTime;
        StartDashUI.SetActive(true);
        startDashBt.SetActive(false);
        endDashBt.SetActive(true);
    }
    /// <summary>
    /// Rebuilt on every FireAim call from the current Screen size, so it always covers the right
    /// half of the screen.
    /// </summary>
    Rect FireRect;
    /// <summary>
    /// Combo window in seconds, computed once in Start; ShowSuccessiveKillAmount compares the gap
    /// between kills against it.
    /// </summary>
    private float _fHitCheckSpaceOff;
    public Elem_BattlePVPFrame _PvpFrame;
    public Transform blackCover;
    /// <summary>
    /// True while the target panel rests at trStartPosition; OnClickTargetHintBtn flips it each
    /// time a move starts.
    /// </summary>
    private bool isShowTargetHint = true;
    public Elem_BattleTargetAnim _targetAnim;
    public GameObject fireButton;
    public Vector2 lastPosition;

    void Start()
    {

        // Resets the button state and stores the buttons' local positions as the rest positions
        // that ShowFireBtnInInitPos and ShowJumpBtnInInitPos return to after the buttons have
        // followed a finger.
        Firebtn_UIsprite.enabled = true;
        Jumpbtn_UIsprite.enabled = true;
        canNotTouch = false;
        _vec3JumpBtnSrcPos = Jumpbtn_UIsprite.transform.localPosition;
        _vec3FireBtnSrcPos = Firebtn_UIsprite.transform.localPosition;
        endlessCoin.SetCur(0);
        // The table value is divided by 1000 to get seconds, so for example a value of 1500 gives
        // a 1.5 second combo window.
        _fHitCheckSpaceOff = (float)GameDefine.dic[60].defineNum[0] / 1000;
    }

    void LateUpdate()
    {
        // Runs in LateUpdate, so aiming uses the input state after every Update of the frame has
        // run.
        FireAim();
    }
    void Update()
    {
        if (isStartDash)
        {
            // Slider goes from full to empty over 3 seconds; for example 1.5 seconds after the
            // prompt opened the fill is (3 - 1.5) / 3 = 0.5.
            startDashTimeSlider.fillAmount = (3 - (Time.unscaledTime - startDashTime)) / 3;


            // When 3 seconds pass without a click, the prompt closes as if no choice had been
            // made.
            if (Time.unscaledTime > startDashTime + 3)
            {
                ShowDashEnd();
            }
        }
        if (isEndDash)
        {
            // Same countdown as above, timed from endDashTime; if both flags are set, this branch
            // writes the slider last in the frame.
            startDashTimeSlider.fillAmount = (3 - (Time.unscaledTime - endDashTime)) / 3;


            if (Time.unscaledTime > endDashTime + 3)
            {
                ShowDashEnd();
            }

        }
    }

    /// <summary>
    /// Hides the prompt and clears both countdown flags. AllDaad is only reached when
    /// GameManager.endDash is still set, which happens on timeout; ClickEndDash clears endDash
    /// before calling here, so taking the end dash skips AllDaad.
    /// </summary>
    private void ShowDashEnd()
    {
        StartDashUI.SetActive(false);
        isStartDash = false;
        isEndDash = false;
        if (GameManager.self.endDash)
        {
            GameManager.self.endDash = false;
            GameManager.self.AllDaad();
        }

    }

    public void ClickStartDash()
    {
        StartDashUI.SetActive(false);
        // Records item id 2 in the endless used-item list before the dash starts on the current
        // player's shoot controller.
        UnlimitedModeMgr.Instance.endlessUsedItem.Add(2);
        GameManager.self.curPlayer.shootController.StartDash();
        ShowDashEnd();
    }
    public void ClickEndDash()
    {
        StartDashUI.SetActive(false);
        UnlimitedModeMgr.Instance.endlessUsedItem.Add(3);
        GameManager.self.curPlayer.shootController.EndDash();
        // Cleared before ShowDashEnd so that ShowDashEnd does not call AllDaad.
        GameManager.self.endDash = false;
        ShowDashEnd();
    }
    /// <summary>
    /// Returns true at most once per run: only in endless mode (isEndlessMode == 1), only on the
    /// first call, and only if an owned item with id 2 is set to auto use and has a count above
    /// zero. startDashChecked is set before the scan, so later calls return false even when the
    /// first found nothing.
    /// </summary>
    bool CheckStartDash()
    {
        if (GameManager.self.isEndlessMode == 1)
        {
            // endless.
            if (!GameManager.self.startDashChecked)
            {
                GameManager.self.startDashChecked = true;
                foreach (playerItemInfo item in PlayerInfo.Instance().playerItemsDic.Values)
                {
                    if (item.itemID == 2)
                    {
                        if (item.isAutoUse)
                        {
                            if (item.itemCount > 0)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
    }
    public override void OnLoad()
    {
        // The remove-then-add pairs below keep exactly one subscription per handler even if OnLoad
        // runs more than once.
        base.OnLoad();

        GameManager.Instance.playerTeam._event._eventOnSwitchHero -= _event__eventOnSwitchHero;
        GameManager.Instance.playerTeam._event._eventOnSwitchHero += _event__eventOnSwitchHero;

        // Portraits are filled first; the skill icons then take the current hero of the team.
        InitHeroIcons();

        InitSkillIcons(GameManager.Instance.playerTeam.curPlayer.heroID);

        _statusFrame.Init();

        //### 20140912 特殊物品数量更新
        currentItemAmount_UIlabel.text = GameManager.self.getAwardItemNum.ToString();

        //### 20140915 时间初始化
        RealChangeTime(GameManager.self.copyNeedTime);

        //### 20140912 时间变化回掉事件
        GlobalDelegate.Instacne().Change_Time_Event -= new GlobalDelegate.INT_DELEGATE(this.RealChangeTime);
        GlobalDelegate.Instacne().Change_Time_Event += new GlobalDelegate.INT_DELEGATE(this.RealChangeTime);

        //### 20140912 角色捡特殊物品回掉事件
        GlobalDelegate.Instacne().Collect_Reward_Event -= new GlobalDelegate.INT_DELEGATE(this.RealChangeRewardItem);
        GlobalDelegate.Instacne().Collect_Reward_Event += new GlobalDelegate.INT_DELEGATE(this.RealChangeRewardItem);

        //### 20140912 Boss出现显示Boss血条事件
        GlobalDelegate.Instacne().ShowBossHP_Event -= new GlobalDelegate.INT_DELEGATE(this.ShowBossHpBar);
        GlobalDelegate.Instacne().ShowBossHP_Event += new GlobalDelegate.INT_DELEGATE(this.ShowBossHpBar);

        //### 20140912 Boss血条变化回调事件
        GlobalDelegate.Instacne().BossHPChange_Event -= new GlobalDelegate.BOSSHPCHANGE(this.RealChangeBossHp);
        GlobalDelegate.Instacne().BossHPChange_Event += new GlobalDelegate.BOSSHPCHANGE(this.RealChangeBossHp);

        GlobalDelegate.Instacne().PressFire_Event -= new GlobalDelegate.VOIDDELEGATE(this.PressFire);
        GlobalDelegate.Instacne().PressFire_Event += new GlobalDelegate.VOIDDELEGATE(this.PressFire);

        GlobalDelegate.Instacne().PressJump_Event -= new GlobalDelegate.VOIDDELEGATE(this.PressJump);
        GlobalDelegate.Instacne().PressJump_Event += new GlobalDelegate.VOIDDELEGATE(this.PressJump);

        GlobalDelegate.Instacne().ReleaseFire_Event -= new GlobalDelegate.VOIDDELEGATE(this.ReleaseFire);
        GlobalDelegate.Instacne().ReleaseFire_Event += new GlobalDelegate.VOIDDELEGATE(this.ReleaseFire);
        GlobalDelegate.Instacne().ReleaseJump_Event -= new GlobalDelegate.VOIDDELEGATE(this.ReleaseJump);
        GlobalDelegate.Instacne().ReleaseJump_Event += new GlobalDelegate.VOIDDELEGATE(this.ReleaseJump);

        // Assigning null drops every listener on ShowSuccessiveKillAmount, not only this frame's,
        // before this frame adds its own.
        GlobalDelegate.Instacne().ShowSuccessiveKillAmount = null;
        GlobalDelegate.Instacne().ShowSuccessiveKillAmount += ShowSuccessiveKillAmount;

        // Both scene-change handlers are removed again in OnDestroy.
        UnlimitedModeMgr.Instance._event._eventOnPrepareChangeScene += _event__eventOnPrepareChangeScene;
        UnlimitedModeMgr.Instance._event._eventOnChangeSceneEnd += _event__eventOnChangeSceneEnd;
    }

    protected override void OnActive(bool active)
    {
    }

    /// <summary>
    /// Removes every handler this frame can add, including the per-target and endless ones added by
    /// the Init methods; removing a delegate that was never added leaves the event unchanged, so
    /// this is correct whichever mode ran.
    /// </summary>
    void OnDestroy()
    {
        UnlimitedModeMgr.Instance._event._eventOnChangeSceneEnd -= _event__eventOnChangeSceneEnd;
        UnlimitedModeMgr.Instance._event._eventOnPrepareChangeScene -= _event__eventOnPrepareChangeScene;

        GlobalDelegate.Instacne().BossHPChange_Event -= new GlobalDelegate.BOSSHPCHANGE(this.RealChangeBossHp);
        GlobalDelegate.Instacne().ShowBossHP_Event -= new GlobalDelegate.INT_DELEGATE(this.ShowBossHpBar);

        //### 20140912 变更全局 时间，捡特殊物品，击杀敌人，击杀boss，跑步距离，跑步时间回调事件
        GlobalDelegate.Instacne().Change_Time_Event -= new GlobalDelegate.INT_DELEGATE(this.RealChangeTime);

        GlobalDelegate.Instacne().Collect_Reward_Event -= new GlobalDelegate.INT_DELEGATE(this.RealChangeRewardItem);

        GlobalDelegate.Instacne().Kill_Enemy_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillEnemyAmount);

        GlobalDelegate.Instacne().Kill_Boss_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillBoss);

        GlobalDelegate.Instacne().Run_Distance_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeDistance);

        GlobalDelegate.Instacne().Run_Time_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeCostTime);

        GlobalDelegate.Instacne().Collet_Special_Item_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeCollectSpecialItem);

        //### 20140915 变更攻击，跳跃按下释放事件
        GlobalDelegate.Instacne().PressFire_Event -= new GlobalDelegate.VOIDDELEGATE(this.PressFire);

        GlobalDelegate.Instacne().PressJump_Event -= new GlobalDelegate.VOIDDELEGATE(this.PressJump);

        GlobalDelegate.Instacne().ReleaseFire_Event -= new GlobalDelegate.VOIDDELEGATE(this.ReleaseFire);

        GlobalDelegate.Instacne().ReleaseJump_Event -= new GlobalDelegate.VOIDDELEGATE(this.ReleaseJump);

        GlobalDelegate.Instacne().ShowSuccessiveKillAmount = null;


        GameManager.Instance.playerTeam._event._eventOnSwitchHero -= _event__eventOnSwitchHero;


        GlobalDelegate.Instacne().On_Endless_Level_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessLevel);

        GlobalDelegate.Instacne().On_Endless_Score_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessScore);

        GlobalDelegate.Instacne().On_Endless_Coin_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessCoin);

        // Resets the player status display when the frame is destroyed.
        _statusFrame.ChangeState(PlayerStatusSprite.States.None);
    }

    /// <summary>
    /// Swaps the hero data of the two portrait slots involved in the switch, so the portraits trade
    /// places; for example slots showing A, B, C with A leaving and C entering become C, B, A. The
    /// skill icons are then rebuilt for the entering hero.
    /// </summary>
    void _event__eventOnSwitchHero(int nExitHeroID, int nEnterHeroID)
    {
        BattleCharInfoItem player0 = null;
        BattleCharInfoItem player1 = null;

        for (int i = 0; i < _players.Length; i++)
        {
            if (_players[i].HeroID == nExitHeroID)
            {
                player0 = _players[i];
            }
            else if (_players[i].HeroID == nEnterHeroID)
            {
                player1 = _players[i];
            }
        }

        player0.InitHeroData(nEnterHeroID);
        player1.InitHeroData(nExitHeroID);

        InitSkillIcons(nEnterHeroID);
    }

    void InitHeroIcons()
    {
        // When the team has more members than portrait slots, this logs an error and returns,
        // leaving every slot as it was.
        if (GameManager.self.playerTeam.curPlayers.Length > _players.Length)
        {
            Debug.LogError("入场角色是不是太多了？！！！");
            return;
        }

        // Given the guard above, this always equals the team size; the first that many slots are
        // filled in team order and the remaining slots are hidden.
        int nToActivePlayerCount = Mathf.Min(GameManager.self.playerTeam.curPlayers.Length, _players.Length);

        for (int i = 0; i < _players.Length; i++)
        {
            if (i < nToActivePlayerCount)
            {
                // The hero id is read from each team member's RunPlayerController, so slot order
                // matches the order of playerTeam.curPlayers.
                RunPlayerController runnerControllerWithIdx = GameManager.self.playerTeam.curPlayers[i].GetComponent<RunPlayerController>();

                _players[i].InitHeroData(runnerControllerWithIdx.heroID);
                _players[i].gameObject.SetActive(true);
            }
            else
            {
                _players[i].gameObject.SetActive(false);
            }
        }
    }
    //初始化技能的图标，在角色更换或者界面初始化的时候刷新   
    public void InitSkillIcons(int nHeroID)
    {
        // Icon i takes skill id nHeroSkillIDs[i + 1], so index 0 of the hero's skill list is never
        // shown here. With three ids, icons 0 and 1 are set; icons without a matching id keep
        // whatever data they had before.
        int[] nHeroSkillIDs = GameManager.Instance.playerTeam.GetHeroPlayer(nHeroID).shootController.nSkillIDs;

        for (int i = 0; i < _skillIcons.Length; i++)
        {
            if (nHeroSkillIDs.Length > i + 1)
            {
                _skillIcons[i].InitData(nHeroID, nHeroSkillIDs[i + 1]);
            }
        }

        //如果解锁了，就初始化合并技能的图标
        if (Hero.dic[nHeroID].heroFitHeroId != 0 && GlobalData.instance.HeroIDList.Contains(Hero.dic[nHeroID].heroFitHeroId) && GameManager.self.isPVPMode != 1)
        {
            _skillCombileIcon.gameObject.SetActive(true);

            _skillCombileIcon.InitData(nHeroID, Hero.dic[nHeroID].heroFitSkillId);

        }
        else
        {
            _skillCombileIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets up the normal target panel for one target type. The gold display and coin subscription
    /// are added for every type; each case then writes the starting current and maximum values,
    /// subscribes the single updater for that goal, and sets the localization key. For an unknown
    /// type the labels stay unchanged and nothing is subscribed, but the move-in animation still
    /// plays.
    /// </summary>
    public void InitBattleFrame(int targetType)
    {

        trEndlessGold.gameObject.SetActive(true);
        GlobalDelegate.Instacne().On_Endless_Coin_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessCoin);
        GlobalDelegate.Instacne().On_Endless_Coin_Change_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessCoin);
        Debug.Log("the targettype is " + targetType);

        switch (targetType)
        {
            case 1:
                currentTargetValue_UIlabel.text = GameManager.self.killedEnemy.ToString();
                MaxTargetValue_UIlabel.text = GameManager.self.copyCompleteKill.ToString();
                GlobalDelegate.Instacne().Kill_Enemy_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillEnemyAmount);
                GlobalDelegate.Instacne().Kill_Enemy_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillEnemyAmount);
                targetText_UIlocalize.key = "Target_Kill_Enemy";
                // Turning the object off and on again makes UILocalize apply the key just
                // assigned, since it refreshes its text when enabled.
                targetText_UIlocalize.gameObject.SetActive(false);
                targetText_UIlocalize.gameObject.SetActive(true);
                break;
            case 2:
                currentTargetValue_UIlabel.text = "0";
                // A boss target always shows a maximum of 1; RealChangeKillBoss sets the current
                // value to 1.
                MaxTargetValue_UIlabel.text = "1";
                GlobalDelegate.Instacne().Kill_Boss_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillBoss);
                GlobalDelegate.Instacne().Kill_Boss_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeKillBoss);
                targetText_UIlocalize.key = "Target_Kill_Boss";
                targetText_UIlocalize.gameObject.SetActive(false);
                targetText_UIlocalize.gameObject.SetActive(true);
                break;
            case 3:
                currentTargetValue_UIlabel.text = GameManager.self.curDistance.ToString();
                MaxTargetValue_UIlabel.text = GameManager.self.copyCompleteDis.ToString();
                GlobalDelegate.Instacne().Run_Distance_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeDistance);
                GlobalDelegate.Instacne().Run_Distance_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeDistance);
                targetText_UIlocalize.key = "Target_Run_Distance";
                targetText_UIlocalize.gameObject.SetActive(false);
                targetText_UIlocalize.gameObject.SetActive(true);
                break;
            case 4:
                currentTargetValue_UIlabel.text = GameManager.self.copyUsedTime.ToString();
                MaxTargetValue_UIlabel.text = GameManager.self.copyCompleteTime.ToString();
                GlobalDelegate.Instacne().Run_Time_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeCostTime);
                GlobalDelegate.Instacne().Run_Time_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeCostTime);
                targetText_UIlocalize.key = "Target_Run_Time";
                targetText_UIlocalize.gameObject.SetActive(false);
                targetText_UIlocalize.gameObject.SetActive(true);
                break;
            case 5:
                currentTargetValue_UIlabel.text = GameManager.self.getPassItemNum.ToString();
                MaxTargetValue_UIlabel.text = GameManager.self.copyCompletePassItem.ToString();
                GlobalDelegate.Instacne().Collet_Special_Item_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeCollectSpecialItem);
                GlobalDelegate.Instacne().Collet_Special_Item_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeCollectSpecialItem);
                targetText_UIlocalize.key = "Target_Collect_Special_Item";
                targetText_UIlocalize.gameObject.SetActive(false);
                targetText_UIlocalize.gameObject.SetActive(true);
                break;
        }
        _targetAnim.PlayMoveIn();
    }

    /// <summary>
    /// Replaces the normal target panel with the endless one, subscribes the level, score and coin
    /// updaters, and sets distance and score to zero so nothing old is shown before the first
    /// event.
    /// </summary>
    public void InitEndlessBattleFrame()
    {
        trEndlessTarget.gameObject.SetActive(true);
        trEndlessGold.gameObject.SetActive(true);
        trNormalTarget.gameObject.SetActive(false);
        GlobalDelegate.Instacne().On_Endless_Level_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessLevel);
        GlobalDelegate.Instacne().On_Endless_Level_Change_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessLevel);
        GlobalDelegate.Instacne().On_Endless_Score_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessScore);
        GlobalDelegate.Instacne().On_Endless_Score_Change_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessScore);
        GlobalDelegate.Instacne().On_Endless_Coin_Change_Event -= new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessCoin);
        GlobalDelegate.Instacne().On_Endless_Coin_Change_Event += new GlobalDelegate.VOIDDELEGATE(this.RealChangeEndlessCoin);

        trEndlessTarget.Update_Distance(0f);
        trEndlessTarget.Update_Score(0);
    }

    void RealChangeEndlessScore()
    {
        trEndlessTarget.Update_Score(UnlimitedModeMgr.Instance.endlessShowScore);
    }

    void RealChangeEndlessLevel()
    {
        // Shows the distance from UnlimitedModeMgr converted to meters rather than a raw level
        // value.
        trEndlessTarget.Update_Distance(UnlimitedModeMgr.Instance.CalcDistanceToMeter());
    }

    void RealChangeEndlessCoin()
    {
        endlessCoin.SetTarget(GameManager.self.curCoinNum);
    }

    public void InitPVPBattleFrame()
    {
        _PvpFrame.gameObject.SetActive(true);
        _PvpFrame.Init();
    }

    /// <summary>
    /// Only acts while the game state is run; show321 is set before pausing, then the pause frame
    /// is opened and its buttons are shown.
    /// </summary>
    public void OnClickPauseBtn()
    {
        if (GameManager.self.state == GameState.run)
        {
            GameManager.self.show321 = true;
            GameManager.self.GamePause();
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_PAUSE, null, false);
            PauseFrame.Instance.ShowBt();
        }
    }

    public void RealChangeRewardItem(int _count)
    {
        currentItemAmount_UIlabel.text = _count.ToString();
        currentItemAmountChangeAnim.Play();
    }

    /// <summary>
    /// Formats a count of seconds as two-digit minutes and seconds: 125 gives "02" and "05", 725
    /// gives "12" and "05", and zero or negative gives "00" and "00". Minutes are padded but not
    /// capped, so 6000 gives "100" and "00".
    /// </summary>
    public void RealChangeTime(int _time)
    {
        if (_time <= 0)
        {
            currentMinute_UIlabel.text = "00";
            currentSecond_UIlabel.text = "00";
        }
        else
        {
            if (_time / 60 < 10)
            {
                currentMinute_UIlabel.text = "0" + (_time / 60).ToString();
                if (_time % 60 < 10)
                {
                    currentSecond_UIlabel.text = "0" + (_time % 60).ToString();
                }
                else
                {
                    currentSecond_UIlabel.text = (_time % 60).ToString();
                }
            }
            else
            {
                currentMinute_UIlabel.text = (_time / 60).ToString();
                if (_time % 60 < 10)
                {
                    currentSecond_UIlabel.text = "0" + (_time % 60).ToString();
                }
                else
                {
                    currentSecond_UIlabel.text = (_time % 60).ToString();
                }
            }
        }
    }

    public void RealChangeKillEnemyAmount()
    {
        currentTargetValue_UIlabel.text = GameManager.self.killedEnemy.ToString();
        _currentValueChangeAnim.Play();
    }

    public void RealChangeKillBoss()
    {
        // Only a dead boss sets the counter to 1; calls made while the boss is alive leave the
        // label unchanged.
        if (GameManager.self.bossDead)
        {
            currentTargetValue_UIlabel.text = "1";
            _currentValueChangeAnim.Play();
        }
    }

    public void RealChangeDistance()
    {
        // Values of zero or less show "0"; positive values are cast to int, dropping the fraction,
        // so 12.9 shows "12".
        if (GameManager.self.curDistance <= 0)
        {
            currentTargetValue_UIlabel.text = "0";
        }
        else
        {
            currentTargetValue_UIlabel.text = ((int)GameManager.self.curDistance).ToString();
        }
    }

    public void RealChangeCostTime()
    {
        currentTargetValue_UIlabel.text = GameManager.self.copyUsedTime.ToString();
    }

    public void RealChangeCollectSpecialItem()
    {
        currentTargetValue_UIlabel.text = GameManager.self.getPassItemNum.ToString();
        _currentValueChangeAnim.Play();
    }

    public void OnPressJump()
    {

        // Sends the jump to GameManager first, then moves the button sprite under the finger.
        GameManager.self.JumpPress();
        PressJump();
    }

    public void OnPressFire()
    {
        GameManager.self.FireOn();
        PressFire();
        // isFireNow stays true until OnRealseFire clears it.
        GameManager.self.isFireNow = true;
    }



    /// <summary>
    /// While true, FireAim returns at once; set by HideBattleButton and HideSkillButton, cleared by
    /// Start and ShowBattleButton.
    /// </summary>
    public bool canNotTouch;
    /// <summary>
    /// True from the first frame an aim touch lands in FireRect until AimReset ends the gesture and
    /// counts the shot.
    /// </summary>
    public bool firstTouched;

    public void FireAim()
    {
        // Input is ignored when the global button-disable flag or canNotTouch is set, and in that
        // case AimReset is not called either.
        if (GlobalData.instance.isBtnNotWork || canNotTouch == true)
            return;

        FireRect = new Rect(Screen.width / 2f, 0, Screen.width / 2f, Screen.height);

        // In the editor, the held left mouse button inside the right half of the screen aims;
        // releasing it or moving it to the left half ends the gesture through AimReset.
        if (Application.isEditor)
        {
            if (Input.GetMouseButton(0))
            {
                // Mouse position is already bottom-left based, like the rect, so it is tested as
                // is.
                if (FireRect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
                {
                    if (!firstTouched)
                    {
                        firstTouched = true;
                        fireStartTime = Time.time;
                    }

                    lastPosition = Input.mousePosition;
                    GameManager.self.FireAim(lastPosition);
                    return;
                }
                else
                {
                    AimReset();
                }

            }
            else
            {
                AimReset();
            }
        }

        else if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // The y value is flipped before the test, but the rect spans the whole screen
                // height, so only x decides; the first touch on the right half wins, and its
                // unflipped position is forwarded.
                if (FireRect.Contains(new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y)))
                {
                    if (!firstTouched)
                    {
                        firstTouched = true;
                        fireStartTime = Time.time;
                    }

                    lastPosition = Input.touches[i].position;
                    GameManager.self.FireAim(lastPosition);
                    return;
                }

            }

            // Reached when touches exist but none is on the right half, so an aim gesture ends as
            // soon as its finger leaves that half.
            AimReset();
        }
        else
        {
            AimReset();
        }
    }

    private float fireStartTime;
    /// <summary>
    /// Ends an aim gesture once: it counts one shot and adds the hold time, so a touch held from
    /// 10.0 to 10.8 seconds adds 0.8 to shotTime, then tells GameManager to reset its aim. Repeated
    /// calls while no gesture is active do nothing.
    /// </summary>
    private void AimReset()
    {
        if (firstTouched)
        {
            firstTouched = false;
            GameManager.self.shotNums++;
            GameManager.self.shotTime += Time.time - fireStartTime;
            Debug.Log("AimReset" + (Time.time - fireStartTime));
            GameManager.self.AimReset();
        }
    }

    public void OnReleaseJump()
    {
        GameManager.self.JumpRelease();
        ReleaseJump();
    }

    public void OnRealseFire()
    {
        // The aim gesture is closed before the button sprite is reset and isFireNow cleared, so
        // the shot is counted even when release comes from HideBattleButton.
        AimReset();
        ReleaseFire();
        GameManager.self.isFireNow = false;
    }

    public void PressJump()
    {
        // Switches to the held sprite; ReleaseJump restores the other sprite and the rest
        // position.
        Jumpbtn_UIsprite.spriteName = "tubiao_pao_2";
        Jumpbtn_UIsprite.enabled = true;
        // Moves the button to the world position of the first NGUI touch currently over
        // JumpCollider, so the button follows the finger; with no such touch it stays where it is.
        for (int j = 0; j < UICamera.activeTouches.Count; j++)
        {
            if (UICamera.activeTouches[j].current == JumpCollider.gameObject)
            {
                Vector3 positionFace = ToolsUseful.GetWorldPos(UICamera.activeTouches[j].pos, UICamera.currentCamera);
                Jumpbtn_UIsprite.transform.position = positionFace;
                break;
            }
        }
    }

    public void ReleaseJump()
    {
        ShowJumpBtnInInitPos();
    }
    public void PressFire()
    {

        Firebtn_UIsprite.spriteName = "tubiao_gongji_2";
        Firebtn_UIsprite.enabled = true;
        // Same touch search as PressJump, using FireCollider.
        for (int j = 0; j < UICamera.activeTouches.Count; j++)
        {
            if (UICamera.activeTouches[j].current == FireCollider.gameObject)
            {
                Vector3 positionFace = ToolsUseful.GetWorldPos(UICamera.activeTouches[j].pos, UICamera.currentCamera);
                Firebtn_UIsprite.transform.position = positionFace;
                break;
            }
        }
    }
    public void ReleaseFire()
    {
        ShowFireBtnInInitPos();
    }

    /// <summary>
    /// Slides the target panel between its start and end positions over 0.3 seconds. Clicks are
    /// blocked until iTween calls OnfinishTargetHintMove by name on this object, so renaming that
    /// method would leave the button locked after the first click.
    /// </summary>
    public void OnClickTargetHintBtn()
    {
        if (!canClickShowTargetHint)
            return;
        canClickShowTargetHint = false;
        if (isShowTargetHint)
        {
            iTween.MoveTo(trTarget.gameObject, iTween.Hash("position", trEndPosition.position, "time", 0.3f, "easetype", iTween.EaseType.easeInBack, "oncompletetarget", this.gameObject, "oncomplete", "OnfinishTargetHintMove"));

            isShowTargetHint = false;
        }
        else
        {


            iTween.MoveTo(trTarget.gameObject, iTween.Hash("position", trStartPosition.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack, "oncompletetarget", this.gameObject, "oncomplete", "OnfinishTargetHintMove"));

            isShowTargetHint = true;
        }
    }
    private bool canClickShowTargetHint = true;
    private void OnfinishTargetHintMove()
    {
        Debug.Log("move!");
        canClickShowTargetHint = true;
    }

    //显示boss血条
    private void ShowBossHpBar(int nMonsterInfoId)
    {
        // Every newly shown boss starts with all three bars full and the "x 3" label; the name is
        // looked up in MonsterConfig and localized.
        trBossHp.gameObject.SetActive(true);
        bossHp1_UIsprite.fillAmount = 1.0f;
        bossHp2_UIsprite.fillAmount = 1.0f;
        bossHp3_UIsprite.fillAmount = 1.0f;
        bossHPBarCount_UILabel.text = "x 3";
        bossName_UILabel.text = Localization.Get(MonsterConfig.dic[nMonsterInfoId].name);
    }

    //更新boss血条
    private void RealChangeBossHp(float _current, float _total)
    {
        // Health is split into three equal thirds with bar 3 as the top one. With total 300:
        // current 250 is above 200, so bar 3 fills (250 - 200) / 100 = 0.5 and the label reads x
        // 3; current 150 fills bar 2 to 0.5 with x 2; current 50 fills bar 1 to 0.5 with x 1; zero
        // or less empties all bars with x 0.
        if (_current > (_total / 3) * 2)
        {
            bossHp1_UIsprite.fillAmount = 1.0f;
            bossHp2_UIsprite.fillAmount = 1.0f;
            bossHp3_UIsprite.fillAmount = (_current - (_total / 3) * 2) / (_total / 3);
            bossHPBarCount_UILabel.text = "x " + 3;
        }
        else if (_current <= (_total / 3) * 2 && _current > _total / 3)
        {
            bossHp1_UIsprite.fillAmount = 1.0f;
            bossHp2_UIsprite.fillAmount = (_current - _total / 3) / (_total / 3);
            bossHp3_UIsprite.fillAmount = 0;
            bossHPBarCount_UILabel.text = "x " + 2;
        }
        else if (_current <= _total / 3 && _current > 0)
        {
            bossHp1_UIsprite.fillAmount = _current / (_total / 3);
            bossHp2_UIsprite.fillAmount = 0;
            bossHp3_UIsprite.fillAmount = 0;
            bossHPBarCount_UILabel.text = "x " + 1;
        }
        else
        {
            bossHp1_UIsprite.fillAmount = 0;
            bossHp2_UIsprite.fillAmount = 0;
            bossHp3_UIsprite.fillAmount = 0;
            bossHPBarCount_UILabel.text = "x " + 0;
        }
    }

    // 显示连续击杀数量
    private void ShowSuccessiveKillAmount()
    {
        // The first kill of a chain starts it at 1 and checks for a popup at once.
        if (successiveKillAmount == 0)
        {
            flKillStartTime = Time.time;
            successiveKillAmount++;

            CheckAndShowHitCount(successiveKillAmount);
        }
        else if (Time.time - flKillStartTime > _fHitCheckSpaceOff) //间隔时间内多次击杀算连击
        {
            successiveKillAmount = 0;
            successiveKillAmount++;
            flKillStartTime = Time.time;

            CheckAndShowHitCount(successiveKillAmount);
        }
        else
        {
            flKillStartTime = Time.time;

            // Kills inside the window are not checked at once: realKillAmount starts at the
            // previous count and RealShowKillAmount raises it by one every 0.1 seconds, checking
            // each value, so a threshold is not skipped when several kills land close together.
            if (!isInRealChangeKillAmount)
            {
                isInRealChangeKillAmount = true;
                realKillAmount = successiveKillAmount;
                successiveKillAmount++;
                Invoke("RealShowKillAmount", 0.1f);
            }
            else
            {
                successiveKillAmount++;
            }
        }
        // Runs on every kill, so the combo score grows once per kill while the chain stays above a
        // threshold.
        CheckCombos();
    }
    void CheckAndShowHitCount(int nCount)
    {
        // Every entry but the last of table 61 is a count that triggers popup i; the last entry is
        // a repeat step after the second-to-last count, which triggers popup 3. With entries 5,
        // 10, 20, 10: counts 5, 10 and 20 push 0, 1 and 2, then 30, 40 and so on push 3, and 25
        // pushes nothing. Counts below the first entry return at once.
        var targetArr = GameDefine.dic[61].defineNum;
        if (targetArr.Length == 0)
            return;
        if (nCount < (int)targetArr[0])
            return;
        for (int i = 0; i < targetArr.Length - 1; i++)
        {
            if (nCount == (int)targetArr[i])
            {
                MessageBox.instance.PushHitCount(i, killAmount_UIlabel.transform.position);
                return;
            }
        }
        int diff = nCount - (int)targetArr[targetArr.Length - 2];
        if (diff < 0)
            return;
        if (diff % (int)targetArr[targetArr.Length - 1] == 0)
        {
            MessageBox.instance.PushHitCount(3, killAmount_UIlabel.transform.position);
        }
    }

    void CheckCombos()
    {
        // Table 25 is scanned from its last entry to its first; the first threshold the chain
        // exceeds adds the table 26 value at the same index to the endless combo score, and the
        // loop stops. With thresholds 5, 10 and scores 1, 3: a chain of 12 adds 3, a chain of 7
        // adds 1, and a chain of 5 adds nothing.
        for (int i = 0; i < GameDefine.dic[25].defineNum.Length; i++)
        {
            if ((int)successiveKillAmount > GameDefine.dic[25].defineNum[GameDefine.dic[25].defineNum.Length - 1 - i])
            {
                UnlimitedModeMgr.Instance.endlessTotalCombosScore += (int)GameDefine.dic[26].defineNum[GameDefine.dic[25].defineNum.Length - 1 - i];
                break;
            }
        }

    }


    /// <summary>
    /// Each step checks one count; it schedules itself by method name until realKillAmount reaches
    /// successiveKillAmount, then clears the flag so the next in-window kill starts a new chain of
    /// steps.
    /// </summary>
    private void RealShowKillAmount()
    {
        if (realKillAmount < successiveKillAmount)
        {
            realKillAmount++;
            CheckAndShowHitCount(realKillAmount);
            Invoke("RealShowKillAmount", 0.1f);
        }
        else
        {
            isInRealChangeKillAmount = false;
        }
    }
    /// <summary>
    /// Stops aiming and hides both button groups, then releases fire and jump, so GameManager does
    /// not keep a press that the hidden buttons can no longer end.
    /// </summary>
    public void HideBattleButton()
    {
        canNotTouch = true;
        trSkillBtns.gameObject.SetActive(false);
        trJumpBtns.gameObject.SetActive(false);
        OnRealseFire();
        OnReleaseJump();
    }
    /// <summary>
    /// Hides only the skill buttons and releases only fire; jump buttons stay visible, but
    /// canNotTouch still stops FireAim until ShowBattleButton.
    /// </summary>
    public void HideSkillButton()
    {
        canNotTouch = true;
        trSkillBtns.gameObject.SetActive(false);
        OnRealseFire();
    }
    public void ShowBattleButton()
    {
        canNotTouch = false;
        trSkillBtns.gameObject.SetActive(true);
        trJumpBtns.gameObject.SetActive(true);
    }

    //隐藏boss血条
    public void DestroyBossHpBar()
    {
        if (trBossHp != null)
            trBossHp.gameObject.SetActive(false);
    }


    /// <summary>
    /// When the field is unassigned, looks up a child named "blackFront" and keeps it, so later
    /// calls skip the search; if no such child exists nothing happens.
    /// </summary>
    public void ShowBlack()
    {
        if (blackFront == null)
        {
            blackFront = this.transform.FindChild("blackFront");
            if (blackFront != null)
                blackFront.gameObject.SetActive(true);
        }
        else
        {
            blackFront.gameObject.SetActive(true);
        }
    }

    public void HideBlack()
    {
        if (blackFront == null)
        {
            blackFront = this.transform.FindChild("blackFront");
            if (blackFront != null)
                blackFront.gameObject.SetActive(false);
        }
        else
        {
            blackFront.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rest positions of the two buttons, captured in Start; they stay at zero until Start has run.
    /// </summary>
    Vector3 _vec3JumpBtnSrcPos = Vector3.zero;
    Vector3 _vec3FireBtnSrcPos = Vector3.zero;

    void ShowFireBtnInInitPos()
    {
        Firebtn_UIsprite.enabled = true;
        this.Firebtn_UIsprite.transform.localPosition = _vec3FireBtnSrcPos;
        this.Firebtn_UIsprite.spriteName = "tubiao_gongji_1";
    }

    void ShowJumpBtnInInitPos()
    {
        Jumpbtn_UIsprite.enabled = true;
        this.Jumpbtn_UIsprite.transform.localPosition = _vec3JumpBtnSrcPos;
        this.Jumpbtn_UIsprite.spriteName = "tubiao_pao_1";
    }

    /// <summary>
    /// Only the collider changes, so the sprite stays visible but no longer receives NGUI input.
    /// </summary>
    public void EnableFireBtn(bool bEnable)
    {
        FireCollider.enabled = bEnable;
    }

    public void EnableJumpBtn(bool bEnable)
    {
        JumpCollider.enabled = bEnable;
    }

    /// <summary>
    /// Subscribed in OnLoad and removed in OnDestroy; the body is empty, so this event changes
    /// nothing on the HUD.
    /// </summary>
    void _event__eventOnPrepareChangeScene()
    {

    }

    void _event__eventOnChangeSceneEnd()
    {

    }
}

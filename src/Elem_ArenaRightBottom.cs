/*
 * Drives the lower right panel of the arena screen as a three-state machine: normal, challenge
 * cooldown running, or no challenges left. Init shows the used/maximum challenge count and picks
 * the state from ArenaManager, and Update ticks the machine every frame. In the cooldown state the
 * machine counts down and falls back to Normal on its own. The buttons send rival refresh,
 * challenge-count reset and cooldown clear requests; the last two go through a confirm dialog and
 * a diamond balance check. The cooldown-cleared event reruns Init so the panel switches state when
 * that event fires.
 */
using UnityEngine;

// 竞技场右侧底部
// 3态 正常、CD中、次数用完
public class Elem_ArenaRightBottom : FSMMono<Elem_ArenaRightBottom, Elem_ArenaRightBottom.States>
{
    public enum States
    {
        Normal,
        ChallengeCD,
        TimesUseUp,
    }

    public UISprite _spBg;                  // CD中贴图
    public Elem_AttrShowLine _attrChangeTimes;      // 挑战次数
    public Transform _btnChange;            // 换一换
    public Transform _trResShow;            // 消耗资源显示
    public Elem_ResLine _resLine;           // CD中、次数用完
    public Transform _trChangeCD;          // CD中
    public Transform _trTimesUseUp;     // 次数用完
    public UILabel _lbChallengeCD;

    #region 正常状态属性
    public ArenaRightBottomState_Normal _stateNormal = new ArenaRightBottomState_Normal();
    #endregion

    #region 挑战CD状态属性
    public ArenaRightBottomState_ChallengeCD _stateChallengeCD = new ArenaRightBottomState_ChallengeCD();
    #endregion

    #region 次数用完状态属性
    public ArenaRightBottomState_TimesUseUp _stateTimeUseUp = new ArenaRightBottomState_TimesUseUp();
    #endregion


    #region 公有方法


    public override void FSMInit()
    {
        base.FSMInit();

        // Awake calls this, so the machine and its three states exist before Init or Update first
        // use them.
        FSM = new FiniteStateMachine<Elem_ArenaRightBottom, States>(this);
        FSM.RegisterState(_stateNormal);

        FSM.RegisterState(_stateChallengeCD);

        FSM.RegisterState(_stateTimeUseUp);
    }

    #endregion


    #region Mono方法


    void Awake()
    {
        FSMInit();
    }

    void Start()
    {
        // The subscription is added in Start and removed in OnDestroy, matching the component's
        // lifetime.
        ArenaManager.Instance._event._eventOnClearChallengeCD += _event__eventOnClearChallengeCD;
    }

    void OnDestroy()
    {
        ArenaManager.Instance._event._eventOnClearChallengeCD -= _event__eventOnClearChallengeCD;
    }

    void Update()
    {
        FSMUpdate();
    }


    #endregion

    public void Init()
    {
        // Shows the count as current/maximum, for example 3/5.
        _attrChangeTimes.SetValue(ArenaManager.Instance.CurCanChallengeTime + "/" + ArenaManager.Instance.MaxCanChallengeTime, false);
        // Having no attempts left wins over a running cooldown: with 0 attempts and 40 seconds of
        // cooldown the panel shows TimesUseUp, not ChallengeCD.
        if (ArenaManager.Instance.CurCanChallengeTime == 0)
        {
            ChangeState(States.TimesUseUp);
        }
        else if (ArenaManager.Instance.GetCurLeftChallengeCDSec() > 0)
        {
            ChangeState(States.ChallengeCD);
        }
        else
        {
            ChangeState(States.Normal);
        }
    }

    /// <summary>
    /// 换一换
    /// </summary>
    public void OnBnClickChange()
    {
        // The action id comes from a game config entry, and its cooldown in ActionManager
        // rate-limits refreshes.
        int nId = (int)GameDefine.dic[33].defineNum[0];
        if (!ActionManager.Instance.IsCooldownFinished(nId))
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_caozuotaipinfan"), 2f);
            return;
        }

        // The cooldown starts only after the request is sent, and only when the previous cooldown
        // has finished.
        ArenaManager.Instance.Req_GetNewRival();
        ActionManager.Instance.PlayAction(nId);
    }

    /// <summary>
    /// 清除挑战CD触发
    /// </summary>
    private void _event__eventOnClearChallengeCD()
    {
        Init();
    }

    /// <summary>
    /// 重置次数
    /// </summary>
    public void OnBnClickBuyTimes()
    {
        int nPrice = VIPManager.Instance.GetPrice(VIPBuyTypes.ResetPVP);
        int curTimes = VIPManager.Instance.PVPTimes;
        int totalTimes = VIPManager.Instance.GetTotalTimes(VIPBuyTypes.ResetPVP);
        // curTimes counts resets already used against the allowed total. For example, with 2 of 3
        // used the dialog opens, while with 3 of 3 the reset is refused here.
        if (curTimes >= totalTimes)
        {
            MessageBox.instance.ShowMessage(Localization.Get("shengyucishubuzu"), 2f);
            return;
        }

        ChooseWarningFrame.MessageBox(new ChooseWarningFrameParam()
        {
            _strTitleKey = Localization.Get("tishi"),
            _strContentKey = string.Format(Localization.Get("chongzhijinjichangjinrucishuxuyaoXxingzuan"), nPrice),
            _strContentAcc = string.Format(Localization.Get("jinrikeyong"), curTimes, totalTimes),
            _click_confirm_event = () =>
            {
                // The balance is read when the player confirms, not when the dialog opens, so it
                // reflects any spending in between.
                int nDiamond = BankInfo.Instance().GetReourceValueByID(1);
                if (nDiamond < nPrice)
                {
                    MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2f);
                    return;
                }
                else
                {
                    VIPManager.Instance.Req_ClearPVPTimes();
                }
            },
            _nPannelDepth = 22,
        });
    }

    /// <summary>
    /// 重置CD
    /// </summary>
    public void OnBnClickResetCD()
    {
        // This is the diamond cost of clearing the cooldown, read from game config; the
        // ChallengeCD state shows the same value in the resource line.
        int nNeedCount = (int)GameDefine.dic[37].defineNum[0];
        string strContent = string.Format(Localization.Get("tishi_chongzhipvptiaozhancd"), nNeedCount);

        ChooseWarningFrame.MessageBox("tishi", strContent, () =>
        {
            int nDiamond = BankInfo.Instance().GetReourceValueByID(1);
            if (nDiamond < nNeedCount)
            {
                MessageBox.instance.ShowMessage(Localization.Get("tishi_xingzuanbuzu"), 2f);
            }
            else
            {
                ArenaManager.Instance.Req_ArenaClearChallengeCD();
            }
        }, 0);
    }

    /// <summary>
    /// 兑换排行奖励
    /// </summary>
    /// <param name="nShopId">商店Id</param>
    public void OnBnClickAward(int nShopId)
    {
        Debug.Log("<color=yellow>[ToDo]</color>---兑换奖励", this);
        // Opens the shop with the arena frame as the frame to return to.
        FrameRandomShop.OpenRandomShop(nShopId, true, ID_FRAME.ID_FRAMEARENA);
    }

}

#region 功能状态

#region 正常状态
/// <summary>
/// 正常状态
/// </summary>
public class ArenaRightBottomState_Normal : FSMState<Elem_ArenaRightBottom, Elem_ArenaRightBottom.States>
{
    public override Elem_ArenaRightBottom.States StateID { get { return Elem_ArenaRightBottom.States.Normal; } }

    public override void Enter()
    {
        base.Enter();

        // Normal hides the cost, cooldown and used-up panels and the highlight sprite, and offers
        // the refresh button.
        entity._spBg.enabled = false;
        entity._trResShow.gameObject.SetActive(false);
        entity._trChangeCD.gameObject.SetActive(false);
        entity._trTimesUseUp.gameObject.SetActive(false);
        entity._btnChange.gameObject.SetActive(true);
        UpdateCommonInfo();
    }

    private void UpdateCommonInfo()
    {
    }
}
#endregion

#region 挑战状态

/// <summary>
/// 挑战CD中
/// </summary>
public class ArenaRightBottomState_ChallengeCD : FSMState<Elem_ArenaRightBottom, Elem_ArenaRightBottom.States>
{
    int nLeftSec = 0;
    public override Elem_ArenaRightBottom.States StateID { get { return Elem_ArenaRightBottom.States.ChallengeCD; } }

    public override void Enter()
    {
        base.Enter();
        
        entity._spBg.enabled = true;
        entity._trChangeCD.gameObject.SetActive(true);
        entity._trResShow.gameObject.SetActive(true);
        entity._trTimesUseUp.gameObject.SetActive(false);
        entity._btnChange.gameObject.SetActive(false);
        UpdateChallengeCDInfo();
    }

    /// <summary>
    /// Polls the remaining cooldown every tick and rewrites the countdown label. Once the cooldown
    /// reaches zero it returns to Normal without rechecking the attempt count.
    /// </summary>
    public override void Execute()
    {
        base.Execute();
        nLeftSec = ArenaManager.Instance.GetCurLeftChallengeCDSec();

        entity._lbChallengeCD.text = ToolsUseful.GenerateCoolDownTime_ms(nLeftSec);
        if (nLeftSec <= 0)
        {
            entity.ChangeState(Elem_ArenaRightBottom.States.Normal);
        }
    }


    private void UpdateChallengeCDInfo()
    {
        entity._resLine.InitSet(BankItemID.Diamond, (int)GameDefine.dic[37].defineNum[0]);
    }
}
#endregion

#region 次数用完状态
/// <summary>
/// 次数用完状态
/// </summary>
public class ArenaRightBottomState_TimesUseUp : FSMState<Elem_ArenaRightBottom, Elem_ArenaRightBottom.States>
{
    public override Elem_ArenaRightBottom.States StateID { get { return Elem_ArenaRightBottom.States.TimesUseUp; } }

    public override void Enter()
    {
        base.Enter();
        entity._spBg.enabled = true;
        entity._trChangeCD.gameObject.SetActive(false);
        entity._btnChange.gameObject.SetActive(false);
        // When every reset has been used, the cost and reset panels stay hidden because nothing
        // more can be bought; otherwise they show the reset price.
        if (VIPManager.Instance.PVPTimes >= VIPManager.Instance.GetTotalTimes(VIPBuyTypes.ResetPVP))
        {
            entity._trResShow.gameObject.SetActive(false);
            entity._trTimesUseUp.gameObject.SetActive(false);
        }
        else
        {           
            entity._trResShow.gameObject.SetActive(true);
            entity._trTimesUseUp.gameObject.SetActive(true);
            UpdateTimeUseUp();
        }
    }


    private void UpdateTimeUseUp()
    {
        int nPrice = VIPManager.Instance.GetPrice(VIPBuyTypes.ResetPVP);
        entity._resLine.InitSet(BankItemID.Diamond, nPrice);
    }
}
#endregion

#endregion

/*
 * Runs the endless-mode battle HUD: a distance readout, a counting score label, and a right-hand
 * panel that chases one target distance at a time. A state machine walks forward through
 * yesterday's best, today's best and a target hero's best. Each state skips itself when its target
 * is zero or already passed; otherwise it shows the target and, every frame, the metres still
 * left. When that reaches zero, the state plays the hide animation and moves on only from the
 * animation's callback, and TargetEnd hides the panel. Distances come from UnlimitedModeMgr, while
 * the caller feeds Update_Distance and Update_Score.
 */
using UnityEngine;

public class Elem_BattleFrameEndless : FSMMono<Elem_BattleFrameEndless, Elem_BattleFrameEndless.State>
{
    public enum State
    {
        CheckYesterdayDistance,
        CheckTodayDistance,
        CheckTargetHeroDistance,
        TargetEnd,
    }

    public Elem_AttrShowLine _attrDistance;
    public UIControl_TweenCountLabel _lbScore;

    public Elem_HeroIconCircle _targetHeroHead;         // 昨日最佳
    public Elem_AttrShowLine _attrTargetHeroInfo;
    public UnityEngine.GameObject[] _hideObj;
    public Elem_EndlessRightAnim _rightAnim;
    public Transform _trRight;

    #region FSM
    private BattleFrameEndlessState_CheckYesterdayDistance stateCheckYesterdayDistance = new BattleFrameEndlessState_CheckYesterdayDistance();
    private BattleFrameEndlessState_CheckTodayDistance stateCheckTodayDistance = new BattleFrameEndlessState_CheckTodayDistance();
    private BattleFrameEndlessState_CheckTargetHeroDistance stateCheckTargetHeroDistance = new BattleFrameEndlessState_CheckTargetHeroDistance();
    private BattleFrameEndlessState_TargetEnd stateTargetEnd = new BattleFrameEndlessState_TargetEnd();

    /// <summary>
    /// 注册所有状态
    /// </summary>
    public override void FSMInit()
    {
        base.FSMInit();

        FSM = new FiniteStateMachine<Elem_BattleFrameEndless, State>(this);
        FSM.RegisterState(stateCheckYesterdayDistance);
        FSM.RegisterState(stateCheckTodayDistance);
        FSM.RegisterState(stateCheckTargetHeroDistance);
        FSM.RegisterState(stateTargetEnd);
    }
    #endregion

    #region Unity迭代周期
    private string _strDistance = string.Empty;
    private bool _bNeedCheckTargetDistance = true;
    /// <summary>
    /// Each distance conversion sets this flag to choose the unit suffix. The total and target
    /// readouts share it, so it holds only the last conversion's result.
    /// </summary>
    private bool _bUseKM;
    // Use this for initialization
    void Start()
    {
        // The machine is built here rather than in Awake. Unity runs Start before the first
        // Update, so FSMUpdate always has a machine to tick.
        FSMInit();

        for (int i = 0; i < _hideObj.Length; ++i)
        {
            _hideObj[i].SetActive(false);
        }
        // The score counter starts at zero, and each value passed to Update_Score becomes its new
        // target.
        _lbScore.SetCur(0);

        ChangeState(State.CheckYesterdayDistance);
    }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }
    #endregion

    public void Update_Distance(float fTotalMeter)
    {
        // The converter returns whether the value is given in kilometres and writes the number
        // text. The extra label then shows the unit and the current floor level, for example
        // km(3).
        _bUseKM = ToolsUseful.TranslateMeterToKilometer(fTotalMeter, out _strDistance);
        _attrDistance.SetValue(_strDistance);
        _attrDistance.SetExtraValue((!_bUseKM ? "m" : "km") + "(" + UnlimitedModeMgr.Instance.GetCurFloorLv().ToString() + ")");
    }

    public void Update_Score(int nScore)
    {
        _lbScore.SetTarget(nScore);
    }

    public void ChangetTargetHero(int nHeadId, int nFrameId, string strName, int nTotalMeter)
    {
        _targetHeroHead.Init(nHeadId, nFrameId);
        _attrTargetHeroInfo._lbName.text = strName;
        ChangeTargetDistance(nTotalMeter);
    }

    public void ChangeTargetDistance(float fLeftDist)
    {
        _bUseKM = ToolsUseful.TranslateMeterToKilometer(fLeftDist, out _strDistance);
        // The unit goes into the extra label of the target line, without a floor level.
        _attrTargetHeroInfo.SetValue(_strDistance, (!_bUseKM ? "m" : "km"));
    }

    public void HideTargetHero()
    {
        _trRight.gameObject.SetActive(false);
    }
}

#region FSM states
/// <summary>
/// 检查昨日最佳
/// </summary>
public class BattleFrameEndlessState_CheckYesterdayDistance : FSMState<Elem_BattleFrameEndless, Elem_BattleFrameEndless.State>
{
    private bool _bIsExiting = false;
    public override Elem_BattleFrameEndless.State StateID { get { return Elem_BattleFrameEndless.State.CheckYesterdayDistance; } }

    public override void Enter()
    {
        base.Enter();
        // A record of zero skips straight to the next state.
        if (UnlimitedModeMgr.Instance.BestDistYesterday == 0)
        {
            entity.ChangeState(Elem_BattleFrameEndless.State.CheckTodayDistance);
            return;
        }

        // If the run has already passed yesterday's best, today's best is checked next.
        if (UnlimitedModeMgr.Instance.BestDistYesterday - UnlimitedModeMgr.Instance.CalcDistanceToMeter() <= 0)
        {
            entity.ChangeState(Elem_BattleFrameEndless.State.CheckTodayDistance);
            return;
        }

        // The player's own head and frame stand for the record, and the target line first shows
        // the full record before Execute switches it to the remaining distance.
        entity.ChangetTargetHero(PlayerInfo.Instance().headIconID, PlayerInfo.Instance().headFrameID, Localization.Get("zuorizuijiajilu"), UnlimitedModeMgr.Instance.BestDistYesterday);
        entity._rightAnim.PlayMoveToShow();
        // Reset here so that Execute polls again whenever this state is entered and shows a
        // target.
        _bIsExiting = false;
    }

    public override void Execute()
    {
        // Once the hide animation has started, further frames do nothing until its callback
        // changes the state.
        if (_bIsExiting)
        {
            return;
        }
        base.Execute();
        // Remaining metres, clamped at zero. For example, a record of 500 with 320 run shows 180;
        // at 510 run it shows 0 and starts the exit.
        float fDist = UnlimitedModeMgr.Instance.BestDistYesterday - UnlimitedModeMgr.Instance.CalcDistanceToMeter();
        if (fDist <= 0)
        {
            fDist = 0;
        }
        entity.ChangeTargetDistance(fDist);
        if (fDist == 0)
        {
            // The state change waits for the hide animation, so the next target slides in only
            // after this one has slid out.
            entity._rightAnim.PlayMoveToHide(() => { entity.ChangeState(Elem_BattleFrameEndless.State.CheckTodayDistance); });
            _bIsExiting = true;
        }
    }
}

/// <summary>
/// 检查今日最佳
/// </summary>
public class BattleFrameEndlessState_CheckTodayDistance : FSMState<Elem_BattleFrameEndless, Elem_BattleFrameEndless.State>
{
    /// <summary>
    /// This is the same exit guard as in the yesterday state, under this name.
    /// </summary>
    private bool _bIsExciting = false;
    public override Elem_BattleFrameEndless.State StateID { get { return Elem_BattleFrameEndless.State.CheckTodayDistance; } }

    public override void Enter()
    {
        base.Enter();
        // Mirrors the yesterday state: a zero record, or one already passed, moves on to the
        // target hero.
        if (UnlimitedModeMgr.Instance.BestDistToday == 0)
        {
            entity.ChangeState(Elem_BattleFrameEndless.State.CheckTargetHeroDistance);
            return;
        }

        // If the run has already passed today's best, the target hero is checked next.
        if (UnlimitedModeMgr.Instance.BestDistToday - UnlimitedModeMgr.Instance.CalcDistanceToMeter() <= 0)
        {
            entity.ChangeState(Elem_BattleFrameEndless.State.CheckTargetHeroDistance);
            return;
        }

        entity.ChangetTargetHero(PlayerInfo.Instance().headIconID, PlayerInfo.Instance().headFrameID, Localization.Get("jinrizuijiajilu"), UnlimitedModeMgr.Instance.BestDistToday);
        entity._rightAnim.PlayMoveToShow();
        _bIsExciting = false;
    }

    public override void Execute()
    {
        if (_bIsExciting)
        {
            return;
        }
        base.Execute();
        float fDist = UnlimitedModeMgr.Instance.BestDistToday - UnlimitedModeMgr.Instance.CalcDistanceToMeter();
        if (fDist <= 0)
        {
            fDist = 0;
        }
        entity.ChangeTargetDistance(fDist);
        if (fDist == 0)
        {
            entity._rightAnim.PlayMoveToHide(() => { entity.ChangeState(Elem_BattleFrameEndless.State.CheckTargetHeroDistance); });
            _bIsExciting = true;
        }
    }
}

/// <summary>
/// 检查指定英雄
/// </summary>
public class BattleFrameEndlessState_CheckTargetHeroDistance : FSMState<Elem_BattleFrameEndless, Elem_BattleFrameEndless.State>
{
    private bool _bIsExiting = false;
    public override Elem_BattleFrameEndless.State StateID { get { return Elem_BattleFrameEndless.State.CheckTargetHeroDistance; } }

    public override void Enter()
    {
        base.Enter();
        // There is no separate zero check here; a target distance at or below the current distance
        // goes straight to TargetEnd.
        if (UnlimitedModeMgr.Instance.BestDistTargetHero - UnlimitedModeMgr.Instance.CalcDistanceToMeter() <= 0)
        {
            entity.ChangeState(Elem_BattleFrameEndless.State.TargetEnd);
            return;
        }

        // Unlike the two record states, this state takes the head, frame and name from the target
        // hero data in UnlimitedModeMgr.
        entity.ChangetTargetHero(UnlimitedModeMgr.Instance.BestTargetHeroHeadId, UnlimitedModeMgr.Instance.BestTargetHeroFrameId, UnlimitedModeMgr.Instance.BestTargetHeroName, UnlimitedModeMgr.Instance.BestDistTargetHero);
        entity._rightAnim.PlayMoveToShow();
        _bIsExiting = false;
    }

    public override void Execute()
    {
        if (_bIsExiting)
        {
            return;
        }
        base.Execute();
        float fDist = UnlimitedModeMgr.Instance.BestDistTargetHero - UnlimitedModeMgr.Instance.CalcDistanceToMeter();
        if (fDist <= 0)
        {
            fDist = 0;
        }
        entity.ChangeTargetDistance(fDist);
        if (fDist == 0)
        {
            entity._rightAnim.PlayMoveToHide(() => { entity.ChangeState(Elem_BattleFrameEndless.State.TargetEnd); });
            _bIsExiting = true;
        }
    }
}


/// <summary>
/// 完成
/// </summary>
public class BattleFrameEndlessState_TargetEnd : FSMState<Elem_BattleFrameEndless, Elem_BattleFrameEndless.State>
{
    public override Elem_BattleFrameEndless.State StateID { get { return Elem_BattleFrameEndless.State.TargetEnd; } }

    public override void Enter()
    {
        base.Enter();
        // The final state overrides only Enter and just hides the right panel, so no further
        // distance is tracked.
        entity.HideTargetHero();
    }
}
#endregion

/*
 * Adds a close-range attack to a FloatGun through a four-state machine. When the gun raises its
 * skill-start event, MoveCloseToPlayer saves the gun's local position and pulls it toward the
 * player until it is within skill range horizontally. RunSkill then plays the skill animation and
 * effect and waits for the gun's skill-end event. MoveBack eases the gun back to the saved local
 * position, and Normal re-enables the gun. Vertical BossAI movement is switched off from the
 * approach until MoveBack exits.
 */
using UnityEngine;

[RequireComponent(typeof(FloatGun))]
public class FloatCloseCombat : FSMMono<FloatCloseCombat, FloatCloseCombat.States>
{
    public enum States
    {
        Normal,
        MoveCloseToPlayer,
        RunSkill,
        MoveBack
    }

    #region Inspector-define
    private FloatGun _gunFloat;
    #endregion


    #region Set at runtime
    public FloatCloseCombatState_Normal _stateNormal = new FloatCloseCombatState_Normal();
    public FloatCloseComBatState_MoveCloseToPlayer _stateMoveCloseToPlayer = new FloatCloseComBatState_MoveCloseToPlayer();
    public FloatCloseComBatState_RunSkill _stateRunSkill = new FloatCloseComBatState_RunSkill();
    public FloatCloseComBatState_MoveBack _stateMoveBack = new FloatCloseComBatState_MoveBack();

    /// <summary>
    /// Saved when the approach starts and restored when MoveBack ends.
    /// </summary>
    private Vector3 _posBeforeLocal = Vector3.zero;
    #endregion



    #region MonoBehaviour
    public override void FSMInit()
    {
        base.FSMInit();
        // States must be registered before Start's ChangeState(Normal).
        FSM = new FiniteStateMachine<FloatCloseCombat, States>(this);
        FSM.RegisterState(_stateNormal);
        FSM.RegisterState(_stateMoveCloseToPlayer);
        FSM.RegisterState(_stateRunSkill);
        FSM.RegisterState(_stateMoveBack);
    }

    // Use this for initialization
    void Awake()
    {
        FSMInit();

        _gunFloat = GetComponent<FloatGun>();

        // While this delegate is set, FloatGun.CheckSkill runs only it, which shows animation 1
        // between shots; the shot itself is fired by RunSkill.
        _gunFloat._actionOverrideCheckSkill = delegate()
        {
            if (_gunFloat.fired == false && _gunFloat.animFloatgun != 1)
            {
                _gunFloat.myRunAnimation.StartAnim(1);
                _gunFloat.animFloatgun = 1;
            }
        };

        // Skill start, raised by the gun's StartSkill, begins the approach; OnDestroy removes the
        // handler.
        _gunFloat._event._eventOnSkillStart += _event__eventOnSkillStart;
    }

    void OnDestroy()
    {
        _gunFloat._event._eventOnSkillStart -= _event__eventOnSkillStart;
    }

    // Use this for initialization
    void Start()
    {
        ChangeState(States.Normal);
    }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }
    #endregion

    
    #region Property define
    public FloatGun gunFloat { get { return _gunFloat; } }
    public Vector3 PosBeforeLocal
    {
        get { return _posBeforeLocal; }
        set { _posBeforeLocal = value; }
    }
    #endregion

    
    #region Event handler
    private void _event__eventOnSkillStart()
    {
        ChangeState(States.MoveCloseToPlayer);
    }
    #endregion
}


public class FloatCloseCombatState_Normal : FSMState<FloatCloseCombat, FloatCloseCombat.States>
{
    public override FloatCloseCombat.States StateID
    {
        get
        {
            return FloatCloseCombat.States.Normal;
        }
    }

    public override void Enter()
    {
        base.Enter();

        // Entering Normal restores the gun's own Update; leaving Normal turns it off for the whole
        // attack.
        entity.gunFloat.enabled = true;
    }

    public override void Exit()
    {
        base.Exit();
        entity.gunFloat.enabled = false;
    }
}

[System.Serializable]
public class FloatCloseComBatState_MoveCloseToPlayer : FSMState<FloatCloseCombat, FloatCloseCombat.States>
{
    /// <summary>
    /// Used on Enter, so it must be set before the first approach.
    /// </summary>
    [HideInInspector]
    public BossAI _bossAi;
    public float _fMoveToPlayerDuration = 0.2f;

    private Vector3 _v3Vel = Vector3.zero;

    public override FloatCloseCombat.States StateID
    {
        get
        {
            return FloatCloseCombat.States.MoveCloseToPlayer;
        }
    }

    public override void Enter()
    {
        base.Enter();

        ///pre-process
        entity.PosBeforeLocal = entity.transform.localPosition;
        // Stays off until MoveBack's Exit turns it back on through the parent's BossAI.
        _bossAi.EnableYMove = false;
    }

    public override void Execute()
    {
        base.Execute();

        Vector3 v3Pos = entity.transform.position;
        // Only horizontal distance is compared with the gun's skill range.
        if (Mathf.Abs(v3Pos.x - GameManager.Instance.curPlayer.transform.position.x) <= entity.gunFloat.SkillRange)
        {
            entity.ChangeState(FloatCloseCombat.States.RunSkill);
            return;
        }

        // SmoothDamp heads for the player's full position over about 0.2 s; _v3Vel carries the
        // damping speed between frames.
        entity.transform.position = Vector3.SmoothDamp(entity.transform.position, GameManager.Instance.playerTeam.curPlayer.transform.position, ref _v3Vel, _fMoveToPlayerDuration);
    }
}

[System.Serializable]
public class FloatCloseComBatState_RunSkill : FSMState<FloatCloseCombat, FloatCloseCombat.States>
{
    public int nSkillAnimId = 3;

    public override FloatCloseCombat.States StateID
    {
        get
        {
            return FloatCloseCombat.States.RunSkill;
        }
    }

    public override void Enter()
    {
        base.Enter();

        // Subscribed on each entry and removed in Exit, so each skill end causes one transition.
        entity.gunFloat._event._eventOnSkillEnd += _event__eventOnSkillEnd;

        entity.gunFloat.myRunAnimation.StartAnim(nSkillAnimId);
        entity.gunFloat.animFloatgun = nSkillAnimId;
        // Plays the effect once and sets fired, so the override delegate leaves the animation
        // alone until SkillEnd clears it.
        entity.gunFloat.rs.OneShotEffect(entity.gunFloat.rs.curSkillId);
        entity.gunFloat.fired = true;
    }

    private void _event__eventOnSkillEnd()
    {
        entity.ChangeState(FloatCloseCombat.States.MoveBack);
    }

    public override void Exit()
    {
        base.Exit();
        entity.gunFloat._event._eventOnSkillEnd -= _event__eventOnSkillEnd;
    }
}

[System.Serializable]
public class FloatCloseComBatState_MoveBack : FSMState<FloatCloseCombat, FloatCloseCombat.States>
{
    public float _fMoveBackDuration = 0.2f;

    private float _fCurLeftTime;
    private Vector3 _v3Vel = Vector3.zero;

    public override FloatCloseCombat.States StateID
    {
        get
        {
            return FloatCloseCombat.States.MoveBack;
        }
    }

    public override void Enter()
    {
        base.Enter();

        _fCurLeftTime = _fMoveBackDuration;
    }

    public override void Execute()
    {
        base.Execute();

        // Eases in local space, so the return point moves with the parent.
        entity.transform.localPosition = Vector3.SmoothDamp(entity.transform.localPosition, entity.PosBeforeLocal, ref _v3Vel, _fMoveBackDuration);
        // The loop ends within 0.01 units of home.
        if (Vector3.Distance(entity.transform.localPosition, entity.PosBeforeLocal) < 0.01f)
        {
            entity.ChangeState(FloatCloseCombat.States.Normal);
        }


    }

    public override void Exit()
    {
        base.Exit();

        // Snaps exactly home, covering the last 0.01 that the easing left.
        entity.transform.localPosition = entity.PosBeforeLocal;

        BossAI _bossAi = entity.transform.parent.GetComponent<BossAI>();
        _bossAi.EnableYMove = true;
    }
}

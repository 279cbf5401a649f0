/*
 * Drives an AI-controlled RunPlayerController in PvP through a state machine (None, Prepare,
 * Gaming, Win) moved by events. Awake marks the controller as PvP AI, registers the states and
 * starts in None. It moves to Prepare on the controller's enter-wait event, to Gaming when the
 * player team switches in a hero with this controller's heroID, and to Win when PvP ends with a
 * false result. Update runs the machine and then checks function keys that cast skills or switch
 * heroes for the player team.
 */
using UnityEngine;

public class PVPAI : FSMMono<PVPAI, PVPAI.States>
{
    public enum States
    {
        None,
        Prepare,
        Gaming,
        Win
    }

    public Transform backPoint;
    public Transform backBottomPoint;

    private RunPlayerController myRunPC;

    public PVPAIState_None stateNone = new PVPAIState_None();
    public PVPAIState_Prepare statePrepare = new PVPAIState_Prepare();
    public PVPAIState_Gaming stateGaming = new PVPAIState_Gaming();
    public PVPAIState_Win stateWin = new PVPAIState_Win();

    public RunPlayerController myRunCtrler { get { return myRunPC; } }

    #region MonoBehaviour
    public override void FSMInit()
    {
        base.FSMInit();
        FSM = new FiniteStateMachine<PVPAI, States>(this);
        FSM.RegisterState(stateNone);
        FSM.RegisterState(statePrepare);
        FSM.RegisterState(stateGaming);
        FSM.RegisterState(stateWin);
    }

    void Awake()
    {
        myRunPC = GetComponent<RunPlayerController>();
        myRunPC.isPVPAI = true;

        // States must be registered before the first ChangeState.
        FSMInit();
        ChangeState(States.None);

        myRunPC._event._eventOnEnterPVPPlayerWait += _event__eventOnEnterPVPPlayerWait;        
        PvPManager.Instance.PlayerTeam._event._eventOnSwitchHero += _event__eventOnSwitchHero;
        PvPManager.Instance.PlayerTeam._event._eventOnHeroDie += _event__eventOnHeroDie;
        PvPManager.Instance._event._eventOnPvPEnd += _event__eventOnPvPEnd;
    }

    void OnDestroy()
    {
        PvPManager.Instance.PlayerTeam._event._eventOnSwitchHero -= _event__eventOnSwitchHero;
        PvPManager.Instance.PlayerTeam._event._eventOnHeroDie -= _event__eventOnHeroDie;
        PvPManager.Instance._event._eventOnPvPEnd -= _event__eventOnPvPEnd;
    }
    #endregion


    #region Event handling
    private void _event__eventOnEnterPVPPlayerWait()
    {
        // The handler removes itself before switching to Prepare, so it runs only once.
        myRunPC._event._eventOnEnterPVPPlayerWait -= _event__eventOnEnterPVPPlayerWait;

        ChangeState(States.Prepare);
    }

    private void _event__eventOnSwitchHero(int nExitHeroID, int nEnterHeroID)
    {
        // Only this hero's own switch-in starts Gaming.
        if (myRunPC.heroID == nEnterHeroID)
        {
            ChangeState(States.Gaming);
        }
    }

    private void _event__eventOnHeroDie(RunPlayerController hero)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---" + hero.heroID + " is Dead ~~~~~~~~~~~~~");
    }

    private void _event__eventOnPvPEnd(bool bWin)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---eventOnEnd:" + !bWin);

        // A false result moves this AI to Win; the log prints the negated flag.
        if (!bWin)
        {
            ChangeState(States.Win);
        }
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();

        #region Debug
        // F1 to F3 cast the player's current hero skills at indices 1 to 3, and F4 to F6 switch
        // the player team to hero ids 101, 102 and 103.
        if (Input.GetKeyUp(KeyCode.F1))
        {
            PvPManager.Instance.PlayerTeam.curPlayer.shootController.CastSkill(PvPManager.Instance.PlayerTeam.curPlayer.shootController.nSkillIDs[1]);
        }
        if (Input.GetKeyUp(KeyCode.F2))
        {
            PvPManager.Instance.PlayerTeam.curPlayer.shootController.CastSkill(PvPManager.Instance.PlayerTeam.curPlayer.shootController.nSkillIDs[2]);
        }
        if (Input.GetKeyUp(KeyCode.F3))
        {
            PvPManager.Instance.PlayerTeam.curPlayer.shootController.CastSkill(PvPManager.Instance.PlayerTeam.curPlayer.shootController.nSkillIDs[3]);
        }

        if (Input.GetKeyUp(KeyCode.F4))
        {
            PvPManager.Instance.PlayerTeam.SwitchPlayer(101);
        }
        if (Input.GetKeyUp(KeyCode.F5))
        {
            PvPManager.Instance.PlayerTeam.SwitchPlayer(102);
        }
        if (Input.GetKeyUp(KeyCode.F6))
        {
            PvPManager.Instance.PlayerTeam.SwitchPlayer(103);
        }
        #endregion
    }
}

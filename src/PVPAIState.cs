/*
 * Drives a computer-controlled PVP opponent through four FSM states keyed by PVPAI.States. Prepare
 * places the opponent at a configured viewport x on the start row and lets it run until it is at
 * most 3.2 units ahead of the current player, then hands over to Gaming. Gaming pins the opponent
 * 3.2 units ahead of the player each frame. It uses the vertical gap between them to decide jumps
 * and the first skill, rolls weighted dice for the other skills every few seconds, and listens to
 * its own hurt event to swap heroes once health drops below half. Win ends the first skill and
 * resumes running at the prepare speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class PVPAIState_None : FSMState<PVPAI, PVPAI.States>
{
    public override PVPAI.States StateID
    {
        get
        {
            return PVPAI.States.None;
        }
    }
}
//准备进入pvp
public class PVPAIState_Prepare : FSMState<PVPAI, PVPAI.States>
{
    public override PVPAI.States StateID
    {
        get
        {
            return PVPAI.States.Prepare;
        }
    }
    public override void Enter()
    {
        base.Enter();

        // Collisions stay on but damage is off while the opponent runs in; Exit turns damage back
        // on.
        entity.myRunCtrler.EnableCollider(true);
        entity.myRunCtrler.EnableHurted(false);

        // Only the viewport x of the start point is replaced, so the opponent keeps the start
        // point's screen height; z is flattened to 0 after converting back to world space.
        Vector3 v = Camera.main.WorldToViewportPoint(GameManager.Instance.startPosition.position);
        v.x = PvPManager.Instance.PVPPlayerStartInViewPointPosX;
        Vector3 vv = Camera.main.ViewportToWorldPoint(v);
        vv.z = 0;
        entity.transform.position = vv;
        entity.myRunCtrler.moveSpeed = PvPManager.Instance.PVPPlayerPrepareMoveSpeed;
        entity.myRunCtrler.EnableMove(true, true);
    }

    public override void Execute()
    {
        base.Execute();
        Vector3 pos = entity.transform.position;
        // Ends the run-in once the opponent's x is at most 3.2 greater than the player's, the same
        // offset Gaming then holds every frame.
        if (pos.x - GameManager.Instance.curPlayer.transform.position.x <= 3.2f)
        {
            entity.myRunCtrler.ChangeState(RunPlayerController.States.None);
            entity.ChangeState(PVPAI.States.Gaming);
        }
    }

    public override void Exit()
    {
        base.Exit();
        entity.myRunCtrler.EnableCollider(true);
        entity.myRunCtrler.EnableHurted(true);
        entity.myRunCtrler.EnableMove(true, true);
    }
}
//pvp之中
[System.Serializable]
public class PVPAIState_Gaming : FSMState<PVPAI, PVPAI.States>
{    
    /// <summary>
    /// 技能检查间隔
    /// </summary>
    float _fCheckOtherSkillInterval = 3.0f;
    /// <summary>
    /// 下次检查剩余间隔
    /// </summary>
    float _fNextCheckOtherSkillLeftTime = 3.0f;
    /// <summary>
    /// 技能概率信息
    /// </summary>
    public class SkillRate
    {
        public int _nSkillID ;
        /// <summary>
        /// Holds the raw score after the first pass of GetSkillsRate and its percentage share after
        /// the second; starts at 0.
        /// </summary>
        public float _fSkillRate ;
        public SkillRate(int nSkillID)
        {
            _nSkillID = nSkillID;
            _fSkillRate = 0;

        }
    }
    /// <summary>
    /// One entry per non-zero id in slots 1 to 3 of the shoot controller's skill list, rebuilt on
    /// every Enter.
    /// </summary>
    List<SkillRate> _lstSkillRates = new List<SkillRate>();

    /// <summary>
    /// Raised by Execute when the interval timer runs out and cleared by CheckSkill as it runs
    /// CheckOtherSkill, so the weighted roll happens at most once per interval.
    /// </summary>
    bool _bNeedCheckOtherSkill;
    float _fJumpInternal;
    float _fJumpCurLeftInternal;
    /// <summary>
    /// Opponent y minus player y, refreshed each Execute; positive means the opponent is higher.
    /// Compared against b_upValue and c_downValue to choose the band for skill 1 and for jump odds.
    /// </summary>
    float yPVPAIDis;
    Vector3 _vecPos = Vector3.zero;
    public override PVPAI.States StateID
    {
        get
        {
            return PVPAI.States.Gaming;
        }
    }

    void InitSkillID()
    {
        _lstSkillRates.Clear();
        //添加技能概率信息
        int[] nSkillIds = entity.myRunCtrler.shootController.nSkillIDs;
        // Only slots 1 to 3 are read, so the array needs at least four entries; a 0 id leaves its
        // slot out of the roll.
        for (int i = 1; i <= 3; i++)
        {
            if (nSkillIds[i] != 0)
                _lstSkillRates.Add(new SkillRate(nSkillIds[i]));
        }
    }
    public void CheckSkill()
    {
        // Skill 1 is kept on while the vertical gap lies within [c_downValue, b_upValue] and ended
        // outside it; this runs on every Execute frame.
        if (yPVPAIDis > PvPManager.Instance.b_upValue ||
            yPVPAIDis < PvPManager.Instance.c_downValue)
        {
            entity.myRunCtrler.shootController.EndofSkill1();
        }
        else if (PvPManager.Instance.c_downValue <= yPVPAIDis &&
            yPVPAIDis <= PvPManager.Instance.b_upValue)
        {
            entity.myRunCtrler.shootController.ClickSkill1();
        }

        if(_bNeedCheckOtherSkill)
        {
            _bNeedCheckOtherSkill = false;
            CheckOtherSkill();
        }
    }


    void CheckOtherSkill()
    {
        #region 开始计算所有技能的几率

        GetSkillsRate();

        //根据概率，丢骰子
        int nTmp = UnityEngine.Random.Range(1, 101);
        int nProb = 0;
        for (int i = 0; i < _lstSkillRates.Count; i++)
        {
            nProb += (int)_lstSkillRates[i]._fSkillRate;
            if (nTmp < nProb)
            {
                //这就是骰子对应的技能
                //判断这个技能能不能用

                if (PvPManager.Instance.ActionManager
                    .IsCooldownFinished((int)SkillsConfig.dic[_lstSkillRates[i]._nSkillID].skillActionId))
                {
                    //cd完毕

                    entity.myRunCtrler.shootController
                        .CastSkill(_lstSkillRates[i]._nSkillID);
                    Debug.LogWarning("<color=orange>" 
                        +_lstSkillRates[i]._nSkillID 
                        +"概率:" 
                        + _lstSkillRates[i]._fSkillRate 
                        + "</color>" 
                        + "---");
                }
                // Breaks whether or not the cast happened, so a picked skill that is still cooling
                // down means no cast this round rather than a fallback to another skill.
                break;
            }
        }

        #endregion 计算几率

    }

    void GetSkillsRate()
    {
        float fHealthPerMe = 0;
        float fHealthPerYou = 0;
        float fPlayerMP = 0;
        float fSkillConsume = 0;
        float fSkillCD = 0;

        for (int i = 0; i < _lstSkillRates.Count; i++)
        {
            //血量比因子
            fHealthPerMe =
                ((float)(entity.myRunCtrler.myRunhealth.curHealth))
                / entity.myRunCtrler.myRunhealth.totalHealth
                * 100;

            fHealthPerYou =
                ((float)(GameManager.self.curPlayer.myRunhealth.curHealth))
                / GameManager.self.curPlayer.myRunhealth.totalHealth
                * 100;

            //魔法值因子
            fPlayerMP = entity.myRunCtrler.PlayerMP;

            //魔法消耗因子
            fSkillConsume = SkillsConfig.dic[_lstSkillRates[i]._nSkillID].skillConsume;

            //技能冷却因子
            fSkillCD = PvPManager.Instance.ActionManager
                .GetLeftPercent(_lstSkillRates[i]._nSkillID) * 100;

            // Score = (MP²·P3 + cost²·P4 + cooldown%²·P5) / (own health%²·P1 + player
            // health%²·P2), with AIPram1-5 taken per skill from the SkillAI table. Health factors
            // are 0-100 percentages and the cooldown factor is GetLeftPercent scaled by 100.
            _lstSkillRates[i]._fSkillRate =
             (fPlayerMP * fPlayerMP * SkillAI.dic[_lstSkillRates[i]._nSkillID].AIPram3 +
            fSkillConsume * fSkillConsume * SkillAI.dic[_lstSkillRates[i]._nSkillID].AIPram4 +
            fSkillCD * fSkillCD * SkillAI.dic[_lstSkillRates[i]._nSkillID].AIPram5) /
            (fHealthPerMe * fHealthPerMe * SkillAI.dic[_lstSkillRates[i]._nSkillID].AIPram1 +
            fHealthPerYou * fHealthPerYou * SkillAI.dic[_lstSkillRates[i]._nSkillID].AIPram2);
            Debug.LogWarning("<color=red>" + _lstSkillRates[i]._nSkillID + "积分:"
                + _lstSkillRates[i]._fSkillRate + "</color>");
        }


        float fProbAll = 0;
        for (int i = 0; i < _lstSkillRates.Count; i++)
        {
            fProbAll += _lstSkillRates[i]._fSkillRate;
        }


        // Second pass rescales the scores to percentages of their sum, e.g. scores 3 and 1 become
        // 75 and 25, which is what CheckOtherSkill's cumulative roll expects.
        for (int i = 0; i < _lstSkillRates.Count; i++)
        {
            _lstSkillRates[i]._fSkillRate = 100 
                * _lstSkillRates[i]._fSkillRate 
                / fProbAll;
        }

    }

    public override void Enter()
    {
        base.Enter();
        InitSkillID();

        // The timer is reset on every entry, so the first weighted roll comes one full interval
        // after entering.
        _fNextCheckOtherSkillLeftTime = _fCheckOtherSkillInterval;

        // Subscribed here and removed in Exit, so leaving and re-entering Gaming does not stack
        // handlers.
        entity.myRunCtrler.myRunhealth._event._eventOnHurt += _event__eventOnHurt;
    }

    public override void Exit()
    {
        base.Exit();
        entity.myRunCtrler.myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
    }

    void _event__eventOnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        //更改哪些AI状态的判断
        CheckChangePVPAI((int)(((float)fLeft) / fTotal * 100));
    }

    public override void Execute()
    {
        base.Execute();
        // Nothing runs while the opponent is off stage or dead, so the skill timer also pauses.
        if (entity.myRunCtrler.isOnStage
            && !entity.myRunCtrler.IsDeath)
        {
            #region 控制PVP跟随玩家走动
            yPVPAIDis = entity.transform.position.y - 
                GameManager.self.curPlayer.transform.position.y;
            _vecPos = entity.transform.position;
            // x and z are overwritten to hold the opponent 3.2 units ahead of the player at the
            // player's depth; y is left alone so jumps still move it vertically.
            _vecPos.x = GameManager.Instance.curPlayer.transform.position.x + 3.2f;
            _vecPos.z = GameManager.Instance.curPlayer.transform.position.z;
            entity.myRunCtrler.transform.position = _vecPos;
            #endregion

            //检查跳
            CheckJump();

            //检查大招
            CheckSkill();

            // The flag is raised after CheckSkill has run this frame, so the weighted roll happens
            // in the next frame's CheckSkill.
            _fNextCheckOtherSkillLeftTime -= Time.deltaTime;
            if (_fNextCheckOtherSkillLeftTime <= 0)
            {
                _bNeedCheckOtherSkill = true;
                _fNextCheckOtherSkillLeftTime = _fCheckOtherSkillInterval;
            }
        }
    }

    /// <summary>
    /// Time of the last first jump, used to delay the second-jump roll by 0.2 seconds.
    /// </summary>
    float lastCheckJumpT = 0;
    bool jump2Checked = false;

    //AI的跳粗略计算
    public void CheckJump()
    {
        // jumpNum 0 rolls for a first jump each time the countdown expires; jumpNum 1 rolls once
        // for a second jump, 0.2 seconds after Jump1. Other values do nothing.
        if (entity.myRunCtrler.jumpNum == 0)
        {
            _fJumpCurLeftInternal -= Time.deltaTime;
			if (_fJumpCurLeftInternal <= 0)
			{
				CheckJumpRate(Jump1, PvPManager.Instance.probX_ab, PvPManager.Instance.probY_cab, PvPManager.Instance.probZ_ac);
				_fJumpCurLeftInternal = _fJumpInternal;
			}
        }
        else if (entity.myRunCtrler.jumpNum == 1)
        {
            // jump2Checked is cleared only by Jump1, so each first jump allows one second-jump
            // roll.
            if (Time.time > lastCheckJumpT + 0.2f && jump2Checked == false)
            {
                CheckJumpRate(Jump2, PvPManager.Instance.probX2_ab, PvPManager.Instance.probY2_cab, PvPManager.Instance.probZ2_ac);
                jump2Checked = true;
            }
        }
    }

    /// <summary>
    /// Picks the probability for the opponent's vertical band (above b_upValue, between, below
    /// c_downValue) and jumps if a 1-100 roll is at most it; a rate of 30 jumps on 30 of 100 rolls,
    /// 0 never, 100 always.
    /// </summary>
    private void CheckJumpRate(Action myAction, int rate_ab, int rate_cab, int rate_ca)
    {
        if (yPVPAIDis > PvPManager.Instance.b_upValue)
        {
            if (UnityEngine.Random.Range(1, 101) <= rate_ab) myAction.Invoke();
        }
        else if (PvPManager.Instance.c_downValue <= yPVPAIDis &&
                 yPVPAIDis <= PvPManager.Instance.b_upValue)
        {
            if (UnityEngine.Random.Range(1, 101) <= rate_cab) myAction.Invoke();
        }
        else if (yPVPAIDis < PvPManager.Instance.c_downValue)
        {
            if (UnityEngine.Random.Range(1, 101) <= rate_ca) myAction.Invoke();
        }
    }
    
    private void Jump1()
    {
        // Press and release in the same call give a tap rather than a held jump.
        entity.myRunCtrler.JumpPress();
        entity.myRunCtrler.JumpRelease();

        lastCheckJumpT = Time.time;
        jump2Checked = false;
    }

    private void Jump2()
    {
        entity.myRunCtrler.JumpPress();
        entity.myRunCtrler.JumpRelease();
    }

    /// <summary>
    /// Limits the below-half switch to one attempt per state object; it is set before the team is
    /// examined, so an attempt with no valid target still uses it up.
    /// </summary>
    bool blood50Checked = false;


    public void CheckChangePVPAI(int curHealthPer)
    {
        #region 换角色检查

        #region 血量小于50%的时候的处理
        if (curHealthPer < 50)
        {
        if (blood50Checked == false)
        {
        blood50Checked = true;
            List<int> a = new List<int>();
            List<int> b = new List<int>();

            // a collects alive teammates other than the current hero; b is the subset whose switch
            // cooldown is finished.
            for (int i = 0; i < PvPManager.Instance.PlayerTeam.curPlayers.Length; i++)//check all the player in the team
            {
                if (PvPManager.Instance.PlayerTeam.curPlayer.heroID != PvPManager.Instance.PlayerTeam.curPlayers[i].heroID)
                {
                    if (PvPManager.Instance.PlayerTeam.curPlayers[i].IsDeath == false)//not dead
                    {
                        a.Add(PvPManager.Instance.PlayerTeam.curPlayers[i].heroID);

                        if (PvPManager.Instance.ActionManager.IsCooldownFinished(Hero.dic[PvPManager.Instance.PlayerTeam.curPlayers[i].heroID].CDTimeId) == true)
                        {
                            b.Add(PvPManager.Instance.PlayerTeam.curPlayers[i].heroID);// can change            
                        }
                    }
                }
            }

            // With two alive: both ready picks one at random (Range(0, 2) yields 0 or 1), one
            // ready switches to that one, none ready picks at random from a. With one alive it
            // switches only if that one is ready; otherwise nothing happens. The third argument is
            // true only in the branches that take a hero from b alone.
            if (a.Count == 2)
            {
                if (b.Count == 2) //two players can be changed
                {
                    PvPManager.Instance.PlayerTeam.SwitchPlayer(a[UnityEngine.Random.Range(0, 2)], true, false);
                }
                else if (b.Count == 1)
                {
                    PvPManager.Instance.PlayerTeam.SwitchPlayer(b[0], true, true);
                }
                else
                {
                    PvPManager.Instance.PlayerTeam.SwitchPlayer(a[UnityEngine.Random.Range(0, 2)], true, false);
                }
            }
            else if (a.Count == 1 && b.Count == 1)
            {
                PvPManager.Instance.PlayerTeam.SwitchPlayer(b[0], true, true);
            }
        }
        }
        #endregion
        #endregion

    }
}
//胜利之后
public class PVPAIState_Win : FSMState<PVPAI, PVPAI.States>
{
    public override PVPAI.States StateID
    {
        get
        {
            return PVPAI.States.Win;
        }
    }
    public override void Enter()
    {
        base.Enter();
        Debug.LogWarning("<color=orange>[Warning]</color>---ENter Win !!!!!!!!!!!!!!!");
        // Ends skill 1 and resumes running at the prepare speed; Win overrides no Execute, so it
        // adds no per-frame behaviour.
        entity.myRunCtrler.shootController.EndofSkill1();

        entity.myRunCtrler.moveSpeed = PvPManager.Instance.PVPPlayerPrepareMoveSpeed;
        entity.myRunCtrler.EnableMove(true, true);
    }

}

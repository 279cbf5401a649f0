/*
 * Drives a status overlay sprite with a finite state machine that reacts to the current hero's
 * hurt, death and energy events, to hero switches and to game end. Init must run first: it makes
 * the sprite transparent white and disabled, registers the five state objects, enters None and
 * subscribes to the events. Each state colours the sprite and runs fade coroutines on this
 * component; Reset stops them, and Update ticks the machine each frame. SeriousInjury sets
 * IsNeedToReverseState when it exits, so an OnHitted flash that follows returns to it instead of
 * to None.
 */
using System;
using UnityEngine;

public class PlayerStatusSprite : FSMMono<PlayerStatusSprite, PlayerStatusSprite.States>
{
    public enum States
    {
        None,
        SeriousInjury,
        GainRestoreItem,
        SplashBlood,
        OnHitted
    }

    public UISprite _comSprite = null;
    /// <summary>
    /// Transparent white set by Init; Reset writes it back to the sprite.
    /// </summary>
    Color _colorInit;
    bool _bNeedToReverseState = false;

    public PSSpriteState_None stateNone = new PSSpriteState_None();
    public PSSpriteState_OnHitted stateOnHitted = new PSSpriteState_OnHitted();
    public PSSpriteState_SeriousInjury stateSeriousInjury = new PSSpriteState_SeriousInjury();
    public PSSpriteState_GainRestoreItem stateGainRestoreItem = new PSSpriteState_GainRestoreItem();
    public PSSpriteState_SplashBlood stateSplashBlood = new PSSpriteState_SplashBlood();

    /// <summary>
    /// Health fraction below which SeriousInjury starts; with 0.1, 8 of 100 health gives 0.08 and
    /// triggers it.
    /// </summary>
    public float _fInjuryPercent = 0.1f; 

    public override void FSMInit()
    {
        base.FSMInit();
        FSM = new FiniteStateMachine<PlayerStatusSprite, States>(this);
        FSM.RegisterState(stateNone);
        FSM.RegisterState(stateOnHitted);
        FSM.RegisterState(stateSeriousInjury);
        FSM.RegisterState(stateGainRestoreItem);
        FSM.RegisterState(stateSplashBlood);
    }

    public UISprite sprite
    {
        get { return _comSprite; }
    }

    public Color ColorInit
    {
        get { return _colorInit; }
    }

    public bool IsNeedToReverseState
    {
        get { return _bNeedToReverseState; }
        set { _bNeedToReverseState = value; }
    }

    public void Init()
    {
        // Alpha 0, so the colour Reset restores leaves the sprite invisible.
        _colorInit = Color.white;
        _colorInit.a = 0f;
        _comSprite.enabled = false;
        FSMInit();
        ChangeState(States.None);
        // Subscribes to the hero that is current at this moment; later switches move the hurt,
        // death and energy subscriptions in _event__eventOnSwitchHero.
        _eventOnEnter();
    }

    void _eventOnEnter()
    {
        GameManager.Instance.playerTeam.curPlayer.myRunhealth._event._eventOnHurt += _event__eventOnHurt;
        GameManager.Instance.playerTeam.curPlayer.myRunhealth._event._eventOnDeath += _event__eventOnDeath;
        GameManager.Instance.playerTeam._event._eventOnSwitchHero += _event__eventOnSwitchHero;
        GameManager.Instance.playerTeam.curPlayer.shootController._event._eventOnEnergyNotEnough += _event__eventEnergyNotEnough;
        GameManager.Instance._event._eventOnGameEnd += _event__eventOnGameEnd;
    }

    void OnDestroy()
    {
        // Unsubscribes from whichever hero is current now, which after any switches is the one
        // holding the subscriptions.
        GameManager.Instance.playerTeam.curPlayer.myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
        GameManager.Instance.playerTeam.curPlayer.myRunhealth._event._eventOnDeath -= _event__eventOnDeath;
        GameManager.Instance.playerTeam._event._eventOnSwitchHero -= _event__eventOnSwitchHero;
        GameManager.Instance.playerTeam.curPlayer.shootController._event._eventOnEnergyNotEnough -= _event__eventEnergyNotEnough;
        GameManager.Instance._event._eventOnGameEnd -= _event__eventOnGameEnd;
    }

    void _event__eventOnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        // fLeft / fTotal is the remaining health fraction, e.g. 50 of 100 gives 0.5, which stays
        // above the threshold.
        float fPercent = fLeft / fTotal;
        if (fPercent < _fInjuryPercent)
        {
            if (GetCurStateID() != States.SeriousInjury)
            {
                ChangeState(States.SeriousInjury);
            }
        }
        else
        {
            // A zero-damage call, as made on hero switch, or healing clears SeriousInjury once
            // health is back above the threshold.
            if (fHurtOff <= 0f && GetCurStateID() == States.SeriousInjury)
            {
                ChangeState(States.None);
            }
            // Negative damage, such as healing, otherwise changes nothing above the threshold.
            if (fHurtOff < 0f) return;
            // Positive damage above the threshold flashes OnHitted, e.g. 10 damage leaving 60 of
            // 100; a hit while already in OnHitted does not restart the flash.
            if (fHurtOff != 0f && GetCurStateID() != States.OnHitted)
            {
                ChangeState(States.OnHitted);
            }
        }
    }

    void _event__eventOnDeath()
    {
        // Death switches to SplashBlood once; repeated death events are ignored while it is
        // active.
        if (GetCurStateID() != States.SplashBlood)
        {
            ChangeState(States.SplashBlood);
        }
    }

    void _event__eventOnSwitchHero(int nExitHeroID, int nEnterHeroID)
    {
        RunPlayerController player1 = GameManager.Instance.playerTeam.GetHeroPlayer(nExitHeroID);
        player1.myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
        player1.myRunhealth._event._eventOnDeath -= _event__eventOnDeath;
        player1.shootController._event._eventOnEnergyNotEnough -= _event__eventEnergyNotEnough;

        RunPlayerController player2 = GameManager.Instance.playerTeam.GetHeroPlayer(nEnterHeroID);
        player2.myRunhealth._event._eventOnHurt += _event__eventOnHurt;
        player2.myRunhealth._event._eventOnDeath += _event__eventOnDeath;
        player2.shootController._event._eventOnEnergyNotEnough += _event__eventEnergyNotEnough;

        // A zero-damage call re-evaluates the overlay against the new hero's health. For example,
        // 5 of 100 enters SeriousInjury, while 80 of 100 ends a SeriousInjury left from the
        // previous hero.
        _event__eventOnHurt(0, player2.myRunhealth.curHealth, player2.myRunhealth.totalHealth, 0);
    }

    void _event__eventEnergyNotEnough()
    {
        if (GetCurStateID() != States.GainRestoreItem)
        {
            ChangeState(States.GainRestoreItem);
        }
    }

    void _event__eventOnGameEnd(bool bSuccess)
    {
        // Game end returns to None whatever the result, which hides the sprite.
        ChangeState(States.None);
    }

    public void Reset()
    {
        sprite.color = _colorInit;
        // Stopping every coroutine on this component ends any fade loop, so a stopped fade never
        // reaches its completion callback.
        StopAllCoroutines();
    }

    void Update()
    {
        // Skips ticking until FSMInit has created the machine.
        if (FSM != null)
            FSM.Update();
    }
}

public class PSSpriteState_None : FSMState<PlayerStatusSprite, PlayerStatusSprite.States>
{
    public override PlayerStatusSprite.States StateID
    {
        get { return PlayerStatusSprite.States.None; }
    }

    public override void Enter()
    {
        base.Enter();
        // None hides the sprite; leaving it re-enables the sprite and clears the reverse flag.
        entity.sprite.enabled = false;
    }

    public override void Exit()
    {
        base.Exit();
        entity.sprite.enabled = true;
        entity.IsNeedToReverseState = false;
    }
}

[Serializable]
public class PSSpriteState_OnHitted : PSSpriteState_GainRestoreItem
{
    public override PlayerStatusSprite.States StateID
    {
        get { return PlayerStatusSprite.States.OnHitted; }
    }

    public override void Enter()
    {
        // The colour and durations are inherited from PSSpriteState_GainRestoreItem. One fade in
        // is followed by one fade out, and then the state ends itself.
        entity.sprite.color = _colorTo;
        entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeInDuration, entity.sprite, true, () =>
        {
            entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeOutDuration, entity.sprite, false, () =>
            {
                // The flag is set when SeriousInjury was exited into this flash, so the machine
                // goes back to SeriousInjury; otherwise it returns to None.
                if (entity.IsNeedToReverseState)
                {
                    entity.RevertToPreviousState();
                }
                else
                {
                    entity.ChangeState(PlayerStatusSprite.States.None);
                }
            }, 0f));
        }, 0f));
    }

    public override void Exit()
    {
        base.Exit();
        // Reset stops the fade coroutines, so interrupting a flash drops its pending callback; the
        // flag is cleared after Reset.
        entity.Reset();
        entity.IsNeedToReverseState = false;
    }
}

[Serializable]
public class PSSpriteState_SeriousInjury : FSMState<PlayerStatusSprite, PlayerStatusSprite.States>
{
    public Color _colorTo = Color.red;
    public float _fFadeInDuration = 0.5f;
    public float _fFadeOutDuration = 0.2f;
    /// <summary>
    /// Sound played on entering this state and stopped with the same id on exit.
    /// </summary>
    public int _nAudioId = 128;

    public override PlayerStatusSprite.States StateID
    {
        get { return PlayerStatusSprite.States.SeriousInjury; }
    }

    public override void Enter()
    {
        entity.sprite.color = _colorTo;
        base.Enter();
        // RunFadeIn and RunFadeOut start each other when they finish, so the pulse loops until
        // Exit calls Reset.
        RunFadeIn();
        AudioManager.instance.Playsound(_nAudioId);
    }

    void RunFadeIn()
    {
        entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeInDuration, entity.sprite, true, RunFadeOut, 0f));
    }

    void RunFadeOut()
    {
        entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeOutDuration, entity.sprite, false, RunFadeIn, 0f));
    }

    public override void Exit()
    {
        base.Exit();
        entity.Reset();
        // Marks that the next OnHitted should revert here when its flash ends.
        entity.IsNeedToReverseState = true;
        AudioManager.instance.StopSound(_nAudioId);
    }
}

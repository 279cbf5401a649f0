/*
 * Brings a hero onto the stage as the team's current runner. Enter returns at once if the hero is
 * already on stage. Otherwise it hooks the animation-end event, blocks movement and firing, moves
 * the hero to the team's replacement position, starts a one-second invincible flash and an appear
 * animation (fireInt 99), and plays the hero's teleport effect. That effect is bound to a point
 * when the hero config asks for it. The appear ends on animation event 99, or after one second
 * through OnWaitSwitchAnimEnd; then movement, firing and buttons return, and Exit finishes
 * whatever is still pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RunPlayerState_EnterStage : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.EnterStage;}	}

	// Invincible
	private bool		_bInvincibleEnd;
	/// <summary>
	/// Five flashes over one second give fFadeDur 0.2, and each flash fades out and in over 0.2 s,
	/// so the loop lasts 2 seconds. _bInvincibleEnd tells Exit whether hurt still needs restoring.
	/// </summary>
	IEnumerator OnInvincible(float fDuration, int nFlashCount = 5)
	{
        //播放传送出现的声音
        AudioManager.instance.Playsound(entity._audioIdEnterStage);
        if ( entity.IsLockFade ) {
			_bInvincibleEnd = true;
			yield break;
		}

		entity.EnableHurted(false);

		float fFadeDur = fDuration / nFlashCount;
		for ( int i = 0; i < nFlashCount; i++ ) {
			if ( entity.IsLockFade ) {
				entity.EnableHurted(true);
				_bInvincibleEnd = true;
				yield break;
			}

			entity.FadeOut(fFadeDur);
            yield return new WaitForSeconds(fFadeDur);
            entity.FadeIn(fFadeDur);
            yield return new WaitForSeconds(fFadeDur);
        }

        entity.EnableHurted(true);
		_bInvincibleEnd = true;
	}

	// Anim

	private bool _bIsAnimEnd;
	private bool _bAppearAnimEnd;

	private IEnumerator OnWaitSwitchAnimEnd( float fDur )
	{
		yield return new WaitForSeconds( fDur );
		if ( false == _bAppearAnimEnd ) {
			// Fallback for when no animation event 99 arrives within the wait.
			_event__eventOnAnimEnd(99);
		}
	}

	public override void Enter()
	{
        if ( entity.isOnStage ) {
			return;
		}
        entity.shootController._event._eventOnAnimEnd += _event__eventOnAnimEnd;
		entity.shootController.CanNotFire();


		entity.SetOnStage(false);
        entity.StartCoroutine(OnInvincible(1f));
		entity.EnableMove(false, false);
		entity.EnableFire(false);
        entity.runBuffMgr.PausedUpdate = false;
        entity.StartFootSmoke();

		if ( entity.isPVPAI ) {
			entity.transform.position = PvPManager.Instance.PlayerTeam.ReplacePosition;
			entity.GetTeam().curPlayer = entity;
		} else {
			entity.transform.position = GameManager.self.playerTeam.ReplacePosition;
			entity.GetTeam().curPlayer = entity;
			MainCameraMgr.Instance.cameraFollow.SetTarget(entity.gameObject);
		}

		_bAppearAnimEnd = false;
		entity.animator.SetInteger( "fireInt", 99 );
		entity.StartCoroutine(OnWaitSwitchAnimEnd(1f));

		// Effect Enable
		int nEffectID = Hero.dic[entity.heroID].teleportationEffectId;
		if ( false == SkillPrefabConfig.dic.ContainsKey( nEffectID ) ) {
			Debug.LogWarning("effectID: " + nEffectID + "Cant Find");
			// Returning here skips PetEnable and ResetPetPos, so a missing effect entry leaves the
			// pet as it was.
			return;
		}
		else {
			string strEffectName = SkillPrefabConfig.dic[nEffectID].effectName;
			Transform bindPoint = entity.shootController.GetBindPoint(Hero.dic[entity.heroID].teleportationEffectPoint);
			if ( 0 == Hero.dic[entity.heroID].isFollowTeleportationEffect ) {
				OneShotEffectMgr.Instance().OneShotParticleEffect( ToolsUseful.Hash(
					"name",		strEffectName,
					"folder",	"Particle/Bullet",
					"position", bindPoint.position
					));
			}
			else {
				OneShotEffectMgr.Instance().OneShotParticleEffect( ToolsUseful.Hash(
					"name",		strEffectName,
					"folder",	"Particle/Bullet",
					"position", bindPoint.position,
					"bindPoint", bindPoint
					));
			}
		}

		entity.PetEnable(true);
		entity.ResetPetPos();

        Debug.Log("EnterStage");
    }

	private void _event__eventOnAnimEnd( int nID )
	{
		if ( 99 != nID ) {
			return;
		}
		// End
		entity.animator.SetInteger( "fireInt", 0 );
		entity.animator.SetTrigger( "isFall" );
		entity.animator.SetTrigger( "isRun" );
		entity.animator.SetTrigger( "isJump" );
		entity.animator.SetTrigger( "isFloat" );
		entity.animator.SetTrigger( "isJump1" );

		AnimEndProcess();
		_bAppearAnimEnd = true;
	}

	void AnimEndProcess()
	{
		entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;

		entity.EnableMove(true, true);
		entity.EnableFire(true);
		entity.shootController.CanFire();

		// PvP AI heroes do not enable the global buttons.
		if ( entity.isPVPAI ) {
		}
		else {
	        PublicHolder.Instance.GlobalData.EnableBtn();
		}
	}

	public override void Exit()
	{
		base.Exit();

		entity.StopCoroutine("OnInvincible");
		// If leaving the state cut the flash short, hurt is restored here.
		if ( false == _bInvincibleEnd ) {
			entity.EnableHurted(true);
		}

		// Restores movement and firing even if the appear never finished.
		if ( false == _bAppearAnimEnd ) {
			AnimEndProcess();
			_bAppearAnimEnd = true;
		}
	}
}

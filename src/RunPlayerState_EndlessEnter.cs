/*
 * Brings the hero into a new endless-mode scene. Enter places it at the stored start x, plus 1
 * outside reward scenes, on the start position's y and z. It sets a walk target a little ahead of
 * the hero's previous x, picks the reward-scene or normal speed and makes the hero the current
 * player and camera target. It then shows or hides the battle button, raises the new-scene event
 * and plays a portal effect. Execute walks the hero toward the target while canMove is true and
 * calls EndlessEnterEnd on arrival.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 无尽模式主角进入场景
/// </summary>
public class RunPlayerState_EndlessEnter : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.EndlessEnter;}	}

	// Invincible
	IEnumerator OnInvincible(float fDuration, int nFlashCount = 1)
	{
		if ( entity.IsLockFade ) {
			yield break;
		}

		entity.EnableHurted(false);

		float fFadeDur = fDuration / nFlashCount;
		for ( int i = 0; i < nFlashCount; i++ ) {
			if ( entity.IsLockFade ) {
				entity.EnableHurted(true);
				yield break;
			}

			entity.FadeOut(0.0f);
			yield return new WaitForSeconds(fFadeDur);
			entity.FadeIn(fFadeDur);
			yield return new WaitForSeconds(fFadeDur);
		}

		entity.EnableHurted(true);
	}

	// Anim
	
	private bool _bAppearAnimEnd;

	public override void Enter()
	{
		try
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---TEST CODE Try endlessEnter Enter");
			
			_bAppearAnimEnd = false;
			entity.EnableMove(true, true);
			entity.EnableFire(false);
			entity.EnableHurted(false);

			// Marked done right away, so Exit never runs AnimEndProcess for this entry.
			_bAppearAnimEnd = true;

			if (GameManager.self.isRewardScene == true)
			{
				// The target is taken before the hero is moved: 0.2 ahead of its old x in a reward
				// scene, 0.5 ahead otherwise.
				endp = new Vector3(entity.transform.position.x + 0.2f, entity.transform.position.y, entity.transform.position.z);
				entity.transform.position = new Vector3(UnlimitedModeMgr.Instance._tmpStartPos.x, GameManager.self.startPosition.position.y, GameManager.self.startPosition.position.z);
			}
			else
			{
				endp = new Vector3(entity.transform.position.x + 0.5f, entity.transform.position.y, entity.transform.position.z);
				entity.transform.position = new Vector3(UnlimitedModeMgr.Instance._tmpStartPos.x + 1, GameManager.self.startPosition.position.y, GameManager.self.startPosition.position.z);
			}
			if(GameManager.self.isRewardScene == true)
            {
                entity.curMoveSpeed = entity.rewardSceneSpeed;
            }
            else
            {
                entity.curMoveSpeed = entity.moveSpeed;
            }
            
            GameManager.self.curPlayer = entity;
			MainCameraMgr.Instance.cameraFollow.SetTarget(entity.gameObject);
			entity.animator.SetInteger("fireInt", 0);
            entity.GetTimeDoor(1);

            if(GameManager.self.isRewardScene == true)
            {
                UnlimitedModeMgr.Instance.HideBattleButton();
            }
            else
            {
                UnlimitedModeMgr.Instance.ShowBattleButton();
            }
            UnlimitedModeMgr.Instance._event.OnEnterNewSceneEvent(GameManager.self.isRewardScene);
            
            OneShotEffectMgr._Instance.OneShotParticleEffect(ToolsUseful.Hash(
                   "name", "Appear",
                   "folder", "Particle/Portal",
                   "position", entity.transform.position
                   ), null, null);

            entity.FadeIn(1);
        }
        catch (Exception e)
        {
			Debug.LogError("<color=red>[Error]</color>---" + e.Message);
		}

	}
	
	private void _event__eventOnAnimEnd( int nID )
	{
		if ( 99 != nID ) {
			return;
		}
		// End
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
		Debug.Log("RunPlayerState_EndlessEnter-_event__eventOnAnimEnd");
		entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;
		
		entity.EnableMove(false,false);
		entity.EnableFire(false);
		entity.EnableHurted(false);
		entity.shootController.CanFire();

		PublicHolder.Instance.GlobalData.EnableBtn();

        // Resets the walk target to 1 ahead of the current x, so a hero at x 5 walks to 6 once
        // canMove is true.
        endp = new Vector3(entity.transform.position.x + 1f, entity.transform.position.y, entity.transform.position.z);
		canMove = true;
	}
	
	public override void Exit()
	{
		base.Exit();
		
		entity.StopCoroutine("OnInvincible");
		
		if ( false == _bAppearAnimEnd ) {
			AnimEndProcess();
		}
	}


	public bool canMove;
	Vector3 endp;
	public override void Execute()
	{
		try
		{
			// Nothing moves until the hero is flagged on stage.
			if ( false == entity.isOnStage ) {
				return;
			}
			if ( canMove ) {
				entity.MoveTo(endp, entity.EndlessEnterEnd);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("<color=red>[Error]</color>---" + e.Message);
		}
	}

}

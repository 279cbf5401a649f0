/*
 * Walks the hero out of an endless-mode scene into a portal. Enter raises the prepare-change
 * event, disables control and buttons, and sets canMove. It stores a new start position three
 * viewports to the right at the old start y, shows the portal, and preloads the next scene. The
 * portal sits 0.5 below the time door in reward scenes, or at 90% of the view width otherwise. In
 * reward scenes Execute walks to the time door and calls EndlessExitEnd on arrival. Otherwise it
 * fetches the exit door once, hides the battle button and ends the exit when the hero's x comes
 * within 0.1 of the door.
 */
using System;
using UnityEngine;
/// <summary>
/// 进入无尽模式主角离开主场景
/// </summary>
public class RunPlayerState_EndlessExit : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.EndlessExit;}	}
	  
	[HideInInspector]
	public RunPlayerController _willEnterPlayer;
    // Anim
    public bool canMove;

	public bool getedExitDoor;

    public override void Enter()
    {
		try
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---TEST CODD Try EndlessExit : Enter");
			
			Debug.LogWarning("<color=orange>[Warning]</color>---////////////////RunPlayerState_EndlessExit Enter////////////////");
			
			UnlimitedModeMgr.Instance._event.OnPrepareChangeSceneEvent();			
			
			getedExitDoor = false;
			entity.EnableCtrler(false);
			
			if(GameManager.self.isRewardScene == true)
			{
				canMove = true;
				entity.EnableMove(false, false);
				
				if (entity.rewardEffect != null)
					entity.DestroyRewardEffect();
			}
			else
			{
				canMove = true;
	
				entity.EnableMove(true,true);            
			}
			
			PublicHolder.Instance.GlobalData.DisableBtn();
			
			entity.animator.SetInteger("fireInt", 0);
			
			if(GameManager.self.isRewardScene == true)
				entity.GetTimeDoor(2);
			
			entity.curMoveSpeed = entity.moveSpeed;
			
			//播放传送门效果
			Vector3 posEnd = Camera.main.WorldToViewportPoint(entity.transform.position);
			// Viewport x 3 lies three screen widths right of the view's left edge at the hero's
			// depth, so the next start point is off-screen.
			Vector3 posUnderPortal = Camera.main.ViewportToWorldPoint(new Vector3(3f, 0.0f, posEnd.z));//传送门消失位置
			posUnderPortal.y = UnlimitedModeMgr.Instance._tmpStartPos.y;
			UnlimitedModeMgr.Instance._tmpStartPos = posUnderPortal;
			
			if (GameManager.Instance.isRewardScene == true)
			{
				Vector3 doorPos = entity.timeDoorPos;
				doorPos.y -= 0.5f;
				UnlimitedModeMgr.Instance.ShowPortal(doorPos);
			}
			else
			{
				UnlimitedModeMgr.Instance.ShowPortal(Camera.main.ViewportToWorldPoint(new Vector3(0.9f, posEnd.y, posEnd.z)));
			}
			UnlimitedModeMgr.Instance.ChangeEnelessScene_PreLoad(true);
		}
		catch (Exception e)
		{
			Debug.LogError("<color=red>[Error]</color>---" + e.Message);
		}
    }
    
	private void _event__eventOnAnimEnd(int nID)
	{
		if ( 99 != nID ) 
		{
			return;
		}
		// End
		entity.animator.SetInteger( "fireInt", 202);
		entity.animator.SetTrigger( "isFall" );
		entity.animator.SetTrigger( "isRun" );
		entity.animator.SetTrigger( "isJump" );
		entity.animator.SetTrigger( "isFloat" );
		entity.animator.SetTrigger( "isJump1" );
		
		AnimEndProcess();
	}
	
	void AnimEndProcess()
	{
		Debug.Log("RunPlayerState_EndlessExit-_event__eventOnAnimEnd");
		entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;
		canMove = true;
	}	
	
	public override void Execute()
	{
		try
		{
			if ( false == entity.isOnStage ) 
			{
				return;
			}
			
			if (GameManager.self.isRewardScene == true)
			{
				if (canMove)
				{
					entity.MoveTo(entity.timeDoorPos, entity.EndlessExitEnd);
				}
			}
			else
			{
				// getedExitDoor limits the door fetch and button hiding to once per Enter, which
				// resets it.
				if (getedExitDoor == false && canMove)
				{
					entity.GetTimeDoor(2);
					getedExitDoor = true;
					
					//隐藏按钮
					IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
					if (frame != null) 
					{
						BattleFrame battleFrame = frame as BattleFrame;
						battleFrame.HideBattleButton();
					}
				}
				
				if (getedExitDoor)
				{
					// With the door at x 20, the exit ends once the hero's x reaches 19.9.
					if (entity.transform.position.x >= (entity.timeDoorPos.x - 0.1f))
					{
						entity.EnableMove(false, false);
						entity.EndlessExitEnd();
					}
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError("<color=red>[Error]</color>---" + e.Message);
		}
	}
}

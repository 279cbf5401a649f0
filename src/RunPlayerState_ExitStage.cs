/*
 * Takes a hero off the stage. It disables the buttons for non-AI players and pauses buffs and
 * control. It sends _willEnterPlayer, if set, into EnterStage at once and clears it, then parks
 * this hero at (-999, -999) with its pet off.
 */
using System;
using UnityEngine;

[Serializable]
public class RunPlayerState_ExitStage : FSMState<RunPlayerController, RunPlayerController.States>
{
	[HideInInspector]
	public RunPlayerController _willEnterPlayer;

	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.ExitStage;}		}
	public override void Enter()
	{
		if ( entity.isPVPAI ) {
		}
		else {
		    PublicHolder.Instance.GlobalData.DisableBtn();
        }

        entity.SetUnStage();
		entity.EnableCtrler(false);
        entity.runBuffMgr.PausedUpdate = true;

		if ( null != _willEnterPlayer ) {
			_willEnterPlayer.ChangeState(RunPlayerController.States.EnterStage);
			_willEnterPlayer = null;
		}
		entity.transform.position = new Vector3(-999, -999, GameManager.self.startPosition.position.z);
		entity.PetEnable(false);
    }
}

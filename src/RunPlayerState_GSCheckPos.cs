/*
 * Watches the on-stage hero's position while the game runs or is over. During play it sends the
 * hero to DropHole when it falls below a configured height, or when its x gains no more than 0.5
 * for 10 seconds. During game over, once the hero leaves the camera view, it stops the hero and
 * requests end-of-game info if none was fetched yet, outside endless and PvP modes.
 */
using UnityEngine;

public class RunPlayerState_GSCheckPos : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.GSCheckPos;}	}

	#region Data
	float _fLastPosX = 0.0f;

	float _fStuckDuration = 0.0f;
	float _fStuckConfirmCheckTime = 10.0f;
	#endregion

	#region Methods
	public void Reset()
	{
		_fLastPosX = 0.0f;
		
		_fStuckDuration = 0.0f;
		_fStuckConfirmCheckTime = 10.0f;
	}

	public override void Enter()
	{
		base.Enter();
	}
	
	public override void Exit()
	{
		base.Exit();
	}

	void UpdateGaming()
	{
		// Skips the checks while the entity is already in DropHole or Death, so neither is
		// triggered again.
		if ( RunPlayerController.States.DropHole == entity.GetCurStateID()
			|| RunPlayerController.States.Death == entity.GetCurStateID() )
		{
			return;
		}

		// DropHole Check
		if ( entity.transform.position.y < GameDefine.dic[29].defineNum[0] ) {
			entity.ChangeState(RunPlayerController.States.DropHole);
		}
        
		// StuckPos Check
		if ( ( entity.transform.position.x - _fLastPosX ) > 0.5f ) {
			_fLastPosX = entity.transform.position.x;
			_fStuckDuration = 0.0f;
		}
		else {
			_fStuckDuration += Time.deltaTime;
			if ( _fStuckDuration >= _fStuckConfirmCheckTime ) {
				_fStuckDuration = 0.0f;

				entity.ChangeState(RunPlayerController.States.DropHole);
			}
		}
	}

	void UpdateGameOver()
	{
		Vector3 posViewPoint = Camera.main.WorldToViewportPoint(entity.transform.position);
		if ( posViewPoint.x > 1.1f || posViewPoint.y < -0.1f || posViewPoint.x < -0.1f ) {
			entity.EnableMove(false, false);

            if (!GameManager.self.GotGameEndInfo && GameManager.self.isEndlessMode != 1 && GameManager.self.isPVPMode != 1)
            {

				GameManager.self.GetGameEndInfo();
			}
		}
	}

	public override void Execute()
	{
		if ( false == entity.isOnStage || GameState.ready == GameManager.self.state ) {
			return;
		}
		if ( GameState.run == GameManager.self.state ) {
			UpdateGaming();
		} else if ( GameState.gameover == GameManager.self.state ) {
			UpdateGameOver();
		}
	}
	#endregion
}

/*
 * Ends a summon: turns the animator off, restarts foot smoke and parks the hero at (-999, -999) on
 * the start position's depth.
 */
using UnityEngine;
public class RunPlayerState_CalledEnd : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.CalledEnd;}	}

	public override void Enter()
	{
		entity.EnableAnimitor(false);
		entity.StartFootSmoke();

		entity.transform.position = new Vector3(-999, -999, GameManager.self.startPosition.position.z);
	}
}

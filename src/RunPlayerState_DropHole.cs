/*
 * Handles a fall into a hole: zeroes velocity and deals the hero's trap-life percent of total
 * health as damage, so 20 with 200 total health gives 40. If the hero survives, it re-enters
 * through EnterStage at the first road found, raised by a configured height.
 */
using UnityEngine;

public class RunPlayerState_DropHole : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.DropHole;}	}

	public override void Enter()
	{
		entity._event.OnPlayerDropHoleEvent();
		entity.velocity = Vector3.zero;

		float fRate = Hero.dic[entity.heroID].heroTrapLife / 100f;
		float fApplyVal = entity.myRunhealth.totalHealth * fRate;

		entity.myRunhealth.ApplyDamageCrude(fApplyVal, true);
		if ( entity.myRunhealth.curHealth > 0 ) {
			Transform trFirstRoad = entity.FindRightFirstRoad();
			if ( null != trFirstRoad ) {
				Vector3 posEnter = trFirstRoad.position;
				posEnter.y += GameDefine.dic[29].defineNum[1];
				posEnter.z = GameManager.Instance.startPosition.position.z;
				GameManager.self.playerTeam.ReplacePosition = posEnter;
			}
			// Cleared first because EnterStage.Enter returns at once while isOnStage is true.
			entity.isOnStage = false;
	    
			entity.ChangeState(RunPlayerController.States.EnterStage);
    	}
	}
}

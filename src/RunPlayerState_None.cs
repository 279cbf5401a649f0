/*!
	@brief		캐릭터 통합 FSM 'None' 상태

	@note
	- 예약상태임
*/

using UnityEngine;


/// <summary>
/// Reserved idle state; entering it clears the death flag.
/// </summary>
public class RunPlayerState_None : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.None;}	}
	
	public override void Enter()
	{
		base.Enter();
		entity.IsDeath = false;
    }
}

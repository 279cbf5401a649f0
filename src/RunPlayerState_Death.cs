/*
 * Puts a hero into death. It stops firing, movement and hurting, ends any running skill, clears
 * buffs and sets the death animation value 999. It reports the death to the player team for a PvP
 * AI or to its own team otherwise, then starts the next-player coroutine. Execute waits once for
 * the Dead animation to finish and then freezes the animator unless the hero is dashing.
 */
using UnityEngine;
public class RunPlayerState_Death : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.Death;}	}

	private bool _bDeathAnimEnd = false;

	public override void Enter()
	{
		entity.shootController.CanNotFire();
		entity.EnableFire(false);

		entity.IsDeath = true;
		entity.EnableMove(false, true);
		entity.EnableHurted(false);
        entity.shootController.SkillEndLogic(0);        // 궁도 강제 종료

		// FootSmoke Disable
		entity.StopFootSmoke();

		entity.animator.SetInteger("fireInt", 999);
		_bDeathAnimEnd = false;

		if (entity.isPVPAI) {
			PvPManager.Instance.PlayerTeam._event.OnHeroDieEvent(entity);
		}
		else {
			entity.GetTeam()._event.OnHeroDieEvent(entity);
		}
		entity.runBuffMgr.ClearBuff();

        entity.StartCoroutine(entity.OnGainNextPlayerProcess());
	}

	public override void Execute()
	{
		if ( _bDeathAnimEnd ) {
			return;
		}

		AnimatorStateInfo animInfo = entity.animator.GetCurrentAnimatorStateInfo(0);
		if ( animInfo.IsName("Dead") &&
			animInfo.normalizedTime >= 1.0f ) {
			if ( false == entity.isDash ) {
				// Dash 상태가 아닌 경우에만 정지..
				//.. Dash 상태인 경우 뒤늦에 대쉬 설정을 하는 녀석이 있는 듯..
				entity.animator.enabled = false;
			}
			// Set even when dashing, so the finished-animation check runs only once per death.
			_bDeathAnimEnd = true;
		}
    }

	public override void Exit()
	{
        base.Exit();

        entity.EnableFire(true);
        entity.StopCoroutine("OnGainNextPlayerProcess");
    }
}

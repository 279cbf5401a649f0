/*
 * Places a summoned hero at a fixed screen point: 60% of screen width for a PvP AI, 40% otherwise,
 * at mid height. It casts the stored skill and, each frame, keeps the hero in step with the team's
 * current runner. While in this state the hero has no collider, cannot move or take damage, and
 * its pet is off. An animation-end callback with value 1 sends it to CalledEnd, and Exit restores
 * the collider and damage and unhooks the callback.
 */
using UnityEngine;
public class RunPlayerState_Called : FSMState<RunPlayerController, RunPlayerController.States>
{
	public override RunPlayerController.States StateID {	get { return RunPlayerController.States.Called;}	}
	[HideInInspector]
	public int		_nCalledSkillID;

	Vector3 posAppear = Vector3.zero;
	float _fInitPosX;
	float _fInitPosY;

	public bool _bAppearAnimEnd;
	public override void Enter()
	{
		if ( entity.isPVPAI ) {
			posAppear.x = Screen.width * 0.6f;
		}
		else {
			posAppear.x = Screen.width * 0.4f;
		}

		posAppear.y = Screen.height/2;
		posAppear = ToolsUseful.GetWorldPos(posAppear);
		posAppear.z = GameManager.Instance.startPosition.position.z;
		entity.transform.position = posAppear;
		// Execute adds the runner's x movement since the last frame to the appear point. If the
		// runner goes from 10 to 10.3, the summoned hero shifts 0.3 right and keeps its
		// screen-derived y.
		_fInitPosX = entity.GetTeam().curPlayer.transform.position.x;
		_fInitPosY = posAppear.y;

		// 충돌 Disable
		entity.EnableCollider(false);

		// 이동 불가
		entity.EnableMove(false, false);

		// Anim Enable
		entity.EnableAnimitor(true);

        // 대미지 불가
        entity.myRunhealth.EnableDamage(false);

		// FootSmoke Disable
		entity.StopFootSmoke();

		// 출격 등장
		entity.FadeIn(entity._fFadeInDuration);

		Debug.Log("Called Run Skill : " + _nCalledSkillID);
		// Exit removes this handler, so each Enter and Exit pair adds and removes one
		// subscription.
		entity.shootController._event._eventOnAnimEnd += _event__eventOnAnimEnd;

		// 호출 스킬 처리
		entity.shootController.CastSkill(_nCalledSkillID);

		if ( entity.isPVPAI ) {
			// PvP AI only: the coroutine is started by name with a 7-second argument, and Exit
			// stops it by the same name.
			entity.StartCoroutine("ForceCallEnd", 7f);
		}

		entity.PetEnable(false);
	}

	public void _event__eventOnAnimEnd( int nValue )
	{
		if ( 1 != nValue ) {
			return;
		}

		entity.animator.SetInteger( "fireInt", 0 );
		entity.CalledEndRebind();
        entity.ChangeState(RunPlayerController.States.CalledEnd);
		_bAppearAnimEnd = true;
	}

	public override void Execute()
	{
		posAppear.x += entity.GetTeam().curPlayer.transform.position.x - _fInitPosX;
		_fInitPosX = entity.GetTeam().curPlayer.transform.position.x;
		entity.transform.position = posAppear;
    }

	public override void Exit()
	{
		entity.EnableCollider(true);
        entity.myRunhealth.EnableDamage(true);
        entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;

		if ( entity.isPVPAI ) {
			entity.StopCoroutine("ForceCallEnd");
		}
	}
}

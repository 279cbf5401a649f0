/*
 * Runs a combined skill. InitStateData must be called first to set the skill ID, the appear
 * position and whether this hero leads. Enter disables control and the pet, moves the hero to the
 * appear position and casts the skill; the leader also saves its own position and spawns a centred
 * background effect. When the skill animation ends, the leader returns to its saved spot, regains
 * control, goes to Death or EnterStage, destroys the effect and resets the camera. Any other hero
 * goes to CalledEnd.
 */
using UnityEngine;

public class RunPlayerState_CombineSkill : FSMState<RunPlayerController, RunPlayerController.States>
{
    private int _nCombineSkillID;
    private Vector3 _posAppear = Vector3.zero;
    private Vector3 _posSrc = Vector3.zero;
    private bool _bIAmLead;

    GameObject _goEffect;   // 합체기 이펙트
    public override RunPlayerController.States StateID
    {
        get { return RunPlayerController.States.CombineSkill; }
    }
    public void InitStateData(int nRunSkillID, Vector3 pos, bool bIsLeader)
    {
        _nCombineSkillID = nRunSkillID;
        _posAppear = pos;
        _bIAmLead = bIsLeader;
    }
    public override void Enter()
    {
        base.Enter();

        entity.EnableCtrler(false);
        entity.EnableAnimitor(true);
        entity.StopFootSmoke();
        entity.PetEnable(false);

        if ( _bIAmLead ) {
			_posSrc = entity.transform.position;

            OneShotEffectMgr._Instance.OneShotParticleEffect( ToolsUseful.Hash(
						"name"     ,	"Heti_Bg",
						"folder"   ,	"Particle/Bullet",
						"position" , ToolsUseful.GenerateScreenToAppearPos(0.5f, 0.5f)
				), null, delegate(GameObject go)
                {
                    // Stored so the animation-end handler can destroy it; it stays null if this
                    // callback has not run.
                    _goEffect = go;
                });
        }

        entity.transform.position = _posAppear;

        entity.shootController._event._eventOnAnimEnd += _event__eventOnAnimEnd;
        entity.shootController.CastSkill(_nCombineSkillID);
    }

    private void _event__eventOnAnimEnd( int nIndex )
    {
		entity.CalledEndRebind();
        entity.animator.SetInteger("fireInt", 0);

        if (_bIAmLead)
        {
            entity.transform.position = _posSrc;
            entity.EnableCtrler(true);
            entity.EnableHurted(true);

			if ( entity.IsDeath ) {
				entity.ChangeState(RunPlayerController.States.Death);
			}
			else {
	            entity.ChangeState(RunPlayerController.States.EnterStage);
			}

            if(_goEffect != null)
            {
                GameObject.Destroy(_goEffect);
                _goEffect = null;
            }
            MainCameraMgr.Instance.ChangeState(MainCameraMgr.States.Normal);
        }
        else
        {
            entity.ChangeState(RunPlayerController.States.CalledEnd);
        }

        // Removing the handler here and again in Exit is harmless, since removing a delegate that
        // is not attached does nothing.
        entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;
    }

    public override void Exit()
    {
        base.Exit();
        entity.PetEnable(true);
        entity.shootController._event._eventOnAnimEnd -= _event__eventOnAnimEnd;
    }
}

/*
 * Summon skill: casting switches another team hero, chosen by skillParam1, into the Called state
 * with skillParam2 as the skill that hero will use.
 */
using UnityEngine;

public class SkillLogic_Call : SkillLogic_Normal
{
	private RunPlayerController _calledPlayer;

	public SkillLogic_Call()
	{
		this._logicType = SkillLogicType.Call;
	}

	public override bool CanCast()
	{
		// Casting is refused while any teammate is already called or combined, or while the chosen
		// hero is missing or dead.
		if (this._shooter.GetTeamMgr().CheckAnyIsInCalledOrCombinedState())
		{
			return false;
		}
		int skillParam = this._configSkill.skillParam1;
		RunPlayerController heroPlayer = this._shooter.GetTeamMgr().GetHeroPlayer(skillParam);
		if (heroPlayer == null || heroPlayer.IsDeath)
		{
			return false;
		}
		return base.CanCast();
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		int skillParam = this._configSkill.skillParam1;
		RunPlayerController heroPlayer = this._shooter.GetTeamMgr().GetHeroPlayer(skillParam);
		heroPlayer.stateCalled._nCalledSkillID = (int)this._configSkill.skillParam2;
		heroPlayer.ChangeState(RunPlayerController.States.Called);
		return true;
	}

	public override void EndSkill()
	{
		base.EndSkill();
	}
}

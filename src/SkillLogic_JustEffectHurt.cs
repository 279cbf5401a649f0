/*
 * Instant area skill: after the base cast and optional effect it finds targets, damages them and
 * then applies buffs, in that order because AddBuff clears the target list.
 */
using UnityEngine;

public class SkillLogic_JustEffectHurt : SkillLogicBase
{
	public SkillLogic_JustEffectHurt()
	{
		this._logicType = SkillLogicType.JustEffectHurt;
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		if (SkillsConfig.dic[this._nSkillID].skillEffectId > 0)
		{
			this.OneShotEffect(-1);
		}
		this.GenerateRangeHitters();
		this.ApplyDmg();
		this.AddBuff();
		return true;
	}

	public override void EndSkill()
	{
		base.EndSkill();
	}
}

/*
 * Default skill: plays its effect, then either starts the cast animation and returns false, or,
 * with no animation, applies range buffs, ends itself and returns true.
 */
using UnityEngine;

public class SkillLogic_Normal : SkillLogicBase
{
	public SkillLogic_Normal()
	{
		this._logicType = SkillLogicType.Normal;
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		if (SkillsConfig.dic[this._nSkillID].skillEffectId > 0)
		{
			this.OneShotEffect(-1);
		}
		if (SkillsConfig.dic[this._nSkillID].skillAnimationId > 0)
		{
			this._shooter.PlayAnim(SkillsConfig.dic[this._nSkillID].skillAnimationId);
		}
		else
		{
			this.GenerateRangeHitters();
			this.AddBuff();
			this.EndSkill();
			return true;
		}
		return false;
	}
}

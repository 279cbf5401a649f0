/*
 * Skill that runs the base cast and an optional effect, then fades the caster's
 * RunPlayerController.
 */
using UnityEngine;

public class SkillLogic_AttackerFade : SkillLogicBase
{
	public SkillLogic_AttackerFade()
	{
		this._logicType = SkillLogicType.AttackerFade;
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		if (SkillsConfig.dic[this._nSkillID].skillEffectId > 0)
		{
			this.OneShotEffect(-1);
		}
		RunPlayerController componentInParent = this._shooter.GetGameObject().GetComponentInParent<RunPlayerController>();
		// Params 1 and 2 are alpha bytes scaled to the range 0 to 1, e.g. 255 gives 1 and 51 gives
		// 0.2. Param 4 is passed as PlayerFade's first argument.
		float alpha = (float)this._configSkill.skillParam1 / 255f;
		float toAlpha = (float)this._configSkill.skillParam2 / 255f;
		componentInParent.PlayerFade(this._configSkill.skillParam4, alpha, toAlpha, ColorName.None, 0f);
		return true;
	}
}

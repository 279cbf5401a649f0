/*
 * Chain skill: casting records the sub skill IDs from params 1 to 10, and each RunSeq animation
 * event casts one of them through a fresh logic object from the manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillLogic_Seqence : SkillLogic_Normal
{
	private List<int> _lstSubSkills = new List<int>();

	public SkillLogic_Seqence()
	{
		this._logicType = SkillLogicType.Seqence;
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		// Duplicates are dropped and each ID keeps its first position; e.g. params 5, 7, 5, 0 give
		// [5, 7, 0].
		this._lstSubSkills.Clear();
		this.AddSubSkills(this._configSkill.skillParam1);
		this.AddSubSkills((int)this._configSkill.skillParam2);
		this.AddSubSkills(this._configSkill.skillParam3);
		this.AddSubSkills((int)this._configSkill.skillParam4);
		this.AddSubSkills(this._configSkill.skillParam5);
		this.AddSubSkills(this._configSkill.skillParam6);
		this.AddSubSkills(this._configSkill.skillParam7);
		this.AddSubSkills((int)this._configSkill.skillParam8);
		this.AddSubSkills((int)this._configSkill.skillParam9);
		this.AddSubSkills(this._configSkill.skillParam10);
		return false;
	}

	private void AddSubSkills(int nSkillID)
	{
		if (!this._lstSubSkills.Contains(nSkillID))
		{
			this._lstSubSkills.Add(nSkillID);
		}
	}

	public override void RunAnimEvent(string strFunc, int nSkillIndex = 0)
	{
		string functionName = strFunc;
		if (functionName == "RunSeq")
		{
			// Indexes from the event are 1-based, so 1 runs the first recorded sub skill;
			// out-of-range values do nothing.
			nSkillIndex--;
			if (nSkillIndex < 0 || nSkillIndex >= this._lstSubSkills.Count)
			{
				return;
			}
			SkillLogicBase logicBySkillID = SkillLogicManager.Instance().GetLogicBySkillID(this._lstSubSkills[nSkillIndex]);
			logicBySkillID.Init(this._attacker, this._lstSubSkills[nSkillIndex], this._shooter);
			bool flag = logicBySkillID.CastSkill();
			// Bullet sub skills fire at once instead of waiting for their own animation event. Sub
			// skills whose cast reports finished are ended here.
			if (logicBySkillID._logicType == SkillLogicType.Bullet)
			{
				logicBySkillID.RunAnimEvent("FireBullet", 0);
			}
			if (flag)
			{
				logicBySkillID.EndSkill();
			}
			return;
		}
		base.RunAnimEvent(strFunc, nSkillIndex);
	}
}

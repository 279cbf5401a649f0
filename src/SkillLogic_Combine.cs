/*
 * Combined skill for two team heroes chosen by skillParam1 and skillParam3. CanCast needs both
 * heroes alive and no teammate already called or combined. CastSkill starts a coroutine on the
 * caster that locks movement, switches the camera and shows the combine UI. It then puts both
 * heroes into the CombineSkill state with their own sub skills, skillParam2 and skillParam4, and
 * their own screen positions, and hides the UI after the same 1.5 second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillLogic_Combine : SkillLogicBase
{
	public SkillLogic_Combine()
	{
		this._logicType = SkillLogicType.Combine;
	}

	public override bool CanCast()
	{
		if (this._shooter.GetTeamMgr().CheckAnyIsInCalledOrCombinedState())
		{
			return false;
		}
		RunPlayerController heroPlayer = this._shooter.GetTeamMgr().GetHeroPlayer(this._configSkill.skillParam1);
		RunPlayerController heroPlayer2 = this._shooter.GetTeamMgr().GetHeroPlayer(this._configSkill.skillParam3);
		if (heroPlayer == null || heroPlayer2 == null || heroPlayer.IsDeath || heroPlayer2.IsDeath)
		{
			return false;
		}
		return base.CanCast();
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		this._shooter.GetMono().StartCoroutine(this.OnCastSkill());
		return true;
	}

	/// <summary>
	/// Lets the two heroes' sub skills count as part of this skill.
	/// </summary>
	public override bool CheckSubskill(int nSkillID)
	{
		return nSkillID == this._configSkill.skillParam2 || nSkillID == (int)this._configSkill.skillParam4 || base.CheckSubskill(nSkillID);
	}

	public override void RunAnimEvent(string strFunc, int nParam = 0)
	{
		base.RunAnimEvent(strFunc, nParam);
	}

	private IEnumerator OnCastSkill()
	{
		RunPlayerController player1 = null;
		RunPlayerController player2 = null;
		player1 = this._shooter.GetTeamMgr().GetHeroPlayer(this._configSkill.skillParam1);
		player2 = this._shooter.GetTeamMgr().GetHeroPlayer(this._configSkill.skillParam3);
		if (player1 == null || player2 == null)
		{
			Debug.LogWarning("单身一个还想合体？！");
			yield break;
		}
		this._shooter.GetTeamMgr().curPlayer.EnableMove(false, false);
		MainCameraMgr.Instance.ChangeState(MainCameraMgr.States.CombineSkill);
		// Positions are screen fractions in hundredths, e.g. 50 and 25 mean half the width and a
		// quarter of the height; Z is set to the caster's depth.
		Vector3 pos = this.GenerateAppearPos((float)this._configSkill.skillParam5 / 100f, (float)this._configSkill.skillParam6 / 100f);
		Vector3 position = this._shooter.GetTransform().position;
		pos.z = position.z;
		Vector3 pos2 = this.GenerateAppearPos((float)this._configSkill.skillParam7 / 100f, (float)this._configSkill.skillParam8 / 100f);
		pos2.z = this._shooter.GetTransform().position.z;
		float fWatiTime = 1.5f;
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMECOMBINESKILL, null, false);
		FrameConbimeSkill frame = (FrameConbimeSkill)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMECOMBINESKILL);
		frame.Init(player1.heroID, player2.heroID);
		frame.PlayAnim();
		// The last argument tells each hero whether it is the one that cast the skill.
		player1.stateCombineSkill.InitStateData((int)this._configSkill.skillParam2, pos, player1.heroID == this._shooter._CasterId);
		player1.ChangeState(RunPlayerController.States.CombineSkill, fWatiTime);
		player2.stateCombineSkill.InitStateData((int)this._configSkill.skillParam4, pos2, player2.heroID == this._shooter._CasterId);
		player2.ChangeState(RunPlayerController.States.CombineSkill, fWatiTime);
		// The frame stays up for the same 1.5 seconds that was passed to each ChangeState.
		yield return new WaitForSeconds(fWatiTime);
		frame.Hide();
		yield break;
	}

	private Vector3 GenerateAppearPos(float fWidthScale, float fHeightScale)
	{
		return ToolsUseful.GenerateScreenToAppearPos(fWidthScale, fHeightScale);
	}

	public override void EndSkill()
	{
		base.EndSkill();
	}
}

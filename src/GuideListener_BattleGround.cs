/*
 * Advances a guide step on boss events. SetListenerData stores a check type and the boss id, plus
 * the skill id for BossCastSkill. SetListenerEvent subscribes to the global boss alert-end and
 * cast-skill events, and the handler matching the check type calls RunProcess when the ids match.
 * UnSetListenerEvent removes the same two handlers, so subscription and removal must stay paired.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 监听战场相关事件
/// </summary>
public class GuideListener_BattleGround : GuideListener_Base
{
	private ListenerBattleGroundInfoCheckType _checkType = ListenerBattleGroundInfoCheckType.None;
	private object _objCheckValue;
	private object _objCheckValue1;

	/// <summary>
	/// 使用传入参数进行初始化.
	/// 所有的参数均使用strKey-object的形式经HashTable传入
	/// 参数如下:
	///		1. string("checkType")-ListenerBattleGroundInfoCheckType	检测类型, 必须指定.
	///		2. string("checkValue")-int	需要监听的bossId, 必须指定.
	///		3. string("checkValue1")-int	需要监听的技能id, 检测类型为BossCastSkill时必须指定.
	/// </summary>
	/// <param name="tableParam"></param>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		// Each missing required key logs an error and returns early, leaving the later values
		// unset.
		if(!ToolsUseful.GetTableParam<ListenerBattleGroundInfoCheckType>(tableParam, "checkType", ref _checkType))
		{
			Debug.LogError("<color=red>[Error]</color>---必须要有 checkType!!!!!");
			return this;
		}

		if(!ToolsUseful.GetTableParam<object>(tableParam, "checkValue", ref _objCheckValue))
		{
			Debug.LogError("<color=red>[Error]</color>---必须要有 checkValue!!!!!");
			return this;
		}

		// checkValue1 is only required, and only read, for BossCastSkill.
		if(_checkType == ListenerBattleGroundInfoCheckType.BossCastSkill)
		{
			if(!ToolsUseful.GetTableParam<object>(tableParam, "checkValue1", ref _objCheckValue1))
			{
				Debug.LogError("<color=red>[Error]</color>---必须要有 checkValue!!!!!");
				return this;
			}
		}

		return this;
	}

	public override void Clear ()
	{
		base.Clear ();

		_checkType = ListenerBattleGroundInfoCheckType.None;
		_objCheckValue = null;
		_objCheckValue1 = null;
	}
	
	protected override void SetListenerEvent()
	{
		GlobalDelegate.Instacne().Boss_Alert_End_Event += _event_eventOnBossAlertEnd;
		GlobalDelegate.Instacne().Boss_Cast_Skill_Event += _event_eventOnBossCastSkill;

		base.SetListenerEvent();
	}

	protected override void UnSetListenerEvent()
	{
		GlobalDelegate.Instacne().Boss_Alert_End_Event -= _event_eventOnBossAlertEnd;
		GlobalDelegate.Instacne().Boss_Cast_Skill_Event -= _event_eventOnBossCastSkill;

		base.UnSetListenerEvent();
	}
	
	public override bool CheckNow()
	{
		// Adds no condition of its own; the step advances through the event handlers below.
		return base.CheckNow();
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenBattleGround,
			ToolsUseful.Hash(
				"checkType", config.nParam1,
				"checkValue", config.nParam2,
				"checkValue1", config.nParam3,
				"monoHanger", (MonoBehaviour)extraData));
	}
	
	/// <summary>
	/// BossEnter advances when the boss alert ends; BossCastSkill waits for the skill itself.
	/// </summary>
	private void _event_eventOnBossAlertEnd(int nBossID)
	{
		switch(_checkType)
		{
		case ListenerBattleGroundInfoCheckType.None:
		case ListenerBattleGroundInfoCheckType.BossCastSkill:
			break;

		case ListenerBattleGroundInfoCheckType.BossEnter:
			// The cast unboxes checkValue, so it must be stored as a boxed int; e.g. checkValue 3
			// makes only an alert end for boss 3 advance the step.
			if(nBossID == (int)_objCheckValue)
			{
				RunProcess();
			}
			break;
		}
	}
	
	private void _event_eventOnBossCastSkill(int nBossId, int nSkillId)
	{
		switch(_checkType)
		{
		case ListenerBattleGroundInfoCheckType.None:
		case ListenerBattleGroundInfoCheckType.BossEnter:
			break;
			
		case ListenerBattleGroundInfoCheckType.BossCastSkill:
			// Both ids must match, e.g. checkValue 3 and checkValue1 12 advance only on boss 3
			// casting skill 12.
			if(nBossId == (int)_objCheckValue && nSkillId == (int)_objCheckValue1)
			{
				RunProcess();
			}
			break;
		}
	}
}

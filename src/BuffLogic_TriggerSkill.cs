/*
 * Implements buff logic 9, equipping a BuffCom_TriggerSkill on the hit object's SkillCasterMono.
 * BuffExcute casts buffParam1 to BuffTriggerSkilCondition and packs buffParam2 through buffParam7
 * into a six-element array for Equip. BuffExit unequips whatever was stored and clears backup
 * data.
 */
using System;
using UnityEngine;

/// <summary>
/// 触发技能逻辑
/// </summary>
public class BuffLogic_TriggerSkill : IBuffLogic
{

    public int LogicID
    {
        get
        {
            return 9;
        }
    }

    // 实现IBuffLogic的接口
    public void BuffEnter(ref BuffLogicData data)
    {

    }

    public void BuffExcute(ref BuffLogicData data)
    {
        SkillCasterMono scSkillCaster = data._goHitter.GetComponentInChildren<SkillCasterMono>();
        if (scSkillCaster == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---受击者必须有SkillCasterMono !!!!");
            return;
        }

        BuffConfig buffConfig = BuffConfig.dic[data._nBuffID];

        BuffCom_TriggerSkill ts = ToolsUseful.DefaultGetComponent<BuffCom_TriggerSkill>(scSkillCaster.gameObject);

        // If Equip throws, the exception message is logged along with buffParam1 and the component
        // is not stored, so BuffExit later finds nothing to unequip.
        try
        {
            ts.Equip(scSkillCaster, (BuffTriggerSkilCondition)buffConfig.buffParam1, new int[6]{buffConfig.buffParam2,buffConfig.buffParam3,buffConfig.buffParam4,
                buffConfig.buffParam5,buffConfig.buffParam6,buffConfig.buffParam7});
            data.SetBackUpValue("triggerSkillCom", ts);
        }
        catch (Exception e)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + buffConfig.buffParam1 + "不是有效的条件？？" + e.Message);
        }

    }

    public void BuffExit(ref BuffLogicData data, bool bAuto = true)
    {
        object ts = data.GetBackUpValue("triggerSkillCom", null);

        if (ts != null)
        {
            ((BuffCom_TriggerSkill)ts).UnEquip();
        }

        data.ClearBackUpData();
    }

    public bool CheckNeedExit(ref BuffLogicData data)
    {
        return false;
    }
}//end of class BuffLogic_TriggerSkill

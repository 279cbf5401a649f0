/*
 * Implements buff logic 8: on execute it gets a BuffCom_BloodSucke through
 * ToolsUseful.DefaultGetComponent on the object holding the hit target's ShotController, and
 * equips it with that target's RunHealth, the hero's first skill ID and two level-scaled
 * BuffConfig values. The component is kept in the buff data under a backup key so that BuffExit
 * can unequip it before clearing all backup data.
 */
using UnityEngine;

// 吸血逻辑
public class BuffLogic_BloodSucke : IBuffLogic
{
    public int LogicID
    {
        get
        {
            return 8;
        }
    }

    // 实现IBuffLogic的接口
    public void BuffEnter(ref BuffLogicData data)
    {
    }

    public void BuffExcute(ref BuffLogicData data)
    {
        ShotController scSkillCaster = data._goHitter.GetComponentInChildren<ShotController>();
        RunHealth rhBlooder = data._goHitter.GetComponentInChildren<RunHealth>();

        if (scSkillCaster == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + data._goHitter.name + " need have a ShotController Comp!!!");
            return;
        }

        if (rhBlooder == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + data._goHitter.name + " need have a RunHealth Comp!!!");
            return;
        }

        BuffConfig buffConfig = BuffConfig.dic[data._nBuffID];
        int skillIDSkill0 = HeroInfo.Instance().heroProperDic[scSkillCaster.heroID].skillIDs[0];

        BuffCom_BloodSucke bs = ToolsUseful.DefaultGetComponent<BuffCom_BloodSucke>(scSkillCaster.gameObject);
        // The third Equip argument is per-mille and scales with level: buffParam1 100, buffParam11
        // 20 and level 3 give (100 + 2 * 20) / 1000 = 0.14; the fourth argument adds buffParam12
        // for each level above 1.
        bs.Equip(rhBlooder, skillIDSkill0, (buffConfig.buffParam1 + (data._nLev - 1) * buffConfig.buffParam11) / 1000f, buffConfig.buffParam2 + (data._nLev - 1) * buffConfig.buffParam12);

        // If either component is missing above, nothing is stored here, so BuffExit only clears
        // the data.
        data.SetBackUpValue("bloodSuckeCom", bs);
    }

    public void BuffExit(ref BuffLogicData data, bool bAuto = true)
    {
        object bs = data.GetBackUpValue("bloodSuckeCom", null);

        if (bs != null)
        {
            ((BuffCom_BloodSucke)bs).UnEquip();
        }

        data.ClearBackUpData();
    }

    public bool CheckNeedExit(ref BuffLogicData data)
    {
        return false;
    }
}//end of class BuffLogic_BloodSucke

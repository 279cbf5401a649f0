/*
 * Equips a BuffCom_Magnet on the hit target's RunHealth object from three BuffConfig parameters.
 * It keeps the component in the buff data, and exit uses that stored component to unequip it.
 */
using UnityEngine;

public partial class BuffLogic_Magnet : IBuffLogic
{
    // 实现IBuffLogic的接口
    public void BuffEnter(ref BuffLogicData data)
    {
    }

    public void BuffExcute(ref BuffLogicData data)
    {
        RunHealth rhBuffHitter = data._goHitter.GetComponentInChildren<RunHealth>();

        if (rhBuffHitter == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + data._goHitter.name + " need have a RunHealth Comp!!!");
            return;
        }

        BuffConfig buffConfig = BuffConfig.dic[data._nBuffID];
        BuffCom_Magnet mg = ToolsUseful.DefaultGetComponent<BuffCom_Magnet>(rhBuffHitter.gameObject);
        // Only buffParam2 goes through ToolsUseful.GetLayerValue; buffParam1 and buffParam3 pass
        // unchanged, and none of the three scales with buff level.
        mg.Equip(buffConfig.buffParam1, ToolsUseful.GetLayerValue(buffConfig.buffParam2), buffConfig.buffParam3);

        data.SetBackUpValue("magnetCom", mg);
    }

    public void BuffExit(ref BuffLogicData data, bool bAuto = true)
    {
        object mg = data.GetBackUpValue("magnetCom", null);

        if (mg != null)
        {
            ((BuffCom_Magnet)mg).UnEquip();
        }

        data.ClearBackUpData();
    }

    public bool CheckNeedExit(ref BuffLogicData data)
    {
        return false;
    }
}//end of class BuffLogic_Magnet

/*
 * Implements buff logic 10: BuffExcute equips a BuffCom_TranparentEffect directly on the hit
 * object with its whole BuffConfig. BuffExit unequips the stored component and clears backup data.
 */
using UnityEngine;

public class BuffLogic_TransparentEffect : IBuffLogic
{
    public int LogicID
    {
        get
        {
            return 10;
        }
    }

    // 实现IBuffLogic的接口
    public void BuffEnter(ref BuffLogicData data)
    {

    }

    public void BuffExcute(ref BuffLogicData data)
    {
        BuffConfig buffConfig = BuffConfig.dic[data._nBuffID];
        BuffCom_TranparentEffect te = ToolsUseful.DefaultGetComponent<BuffCom_TranparentEffect>(data._goHitter);
        // The config is passed whole, so the component decides which of its fields drive the
        // effect.
        te.Equip(data._goHitter, buffConfig);

        data.SetBackUpValue("transparentEffectCom", te);
    }

    public void BuffExit(ref BuffLogicData data, bool bAuto = true)
    {
        object te = data.GetBackUpValue("transparentEffectCom", null);

        if (te != null)
        {
            ((BuffCom_TranparentEffect)te).UnEquip();
        }

        data.ClearBackUpData();
    }

    public bool CheckNeedExit(ref BuffLogicData data)
    {
        return false;
    }

}//end of class BuffLogic_TransparentEffect

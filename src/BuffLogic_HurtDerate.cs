using UnityEngine;

public class BuffLogic_HurtDerate : IBuffLogic
{
    bool _bAutoUnEquiped;

    public int LogicID
    {
        get
        {
            return 4;
        }
    }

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
		// Reset on every execute so a flag left from an earlier auto-unequip does not end the new
		// application at once.
		_bAutoUnEquiped = false;
        BuffCom_HurtDerate hd = ToolsUseful.DefaultGetComponent<BuffCom_HurtDerate>(rhBuffHitter.gameObject);
        // The callback flips the flag, which CheckNeedExit reports so the buff is ended by the
        // manager.
        hd.Equip(rhBuffHitter, data, true, () => { _bAutoUnEquiped = true; });

        data.SetBackUpValue("hurtDerateCom", hd);
    }

    public void BuffExit(ref BuffLogicData data, bool bAuto = true)
    {
        object hd = data.GetBackUpValue("hurtDerateCom", null);

        if (hd != null)
        {
            ((BuffCom_HurtDerate)hd).UnEquip();
        }

        data.ClearBackUpData();
    }

    public bool CheckNeedExit(ref BuffLogicData data)
    {
        // True only after the component has called back that it unequipped itself.
        return _bAutoUnEquiped;
    }
}//end of class BuffLogic_HurtDerate

/*
 * Implements buff logic 4: execute equips a BuffCom_HurtDerate on the hit target's RunHealth
 * object, passing it the buff data and an auto-unequip callback, and exit unequips the stored
 * component and clears backup data. CheckNeedExit lets the buff end early once the component has
 * unequipped on its own.
 */
using UnityEngine;

public class BuffLogic_HurtDerate : IBuffLogic
{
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
		// Each application keeps its own flag in its own data, so one auto-unequip does not end
		// another application.
		bool[] autoUnEquiped = new bool[1];
        BuffCom_HurtDerate hd = ToolsUseful.DefaultGetComponent<BuffCom_HurtDerate>(rhBuffHitter.gameObject);
        // The callback writes through the captured array, and CheckNeedExit reads that same array
        // back from the buff data, so an unequip inside the component shows up there.
        hd.Equip(rhBuffHitter, data, true, () => { autoUnEquiped[0] = true; });

        data.SetBackUpValue("hurtDerateCom", hd);
        data.SetBackUpValue("hurtDerateAutoUnEquiped", autoUnEquiped);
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
        object flag = data.GetBackUpValue("hurtDerateAutoUnEquiped", null);
        // Returns false when no flag is stored, as before execute or after ClearBackUpData.
        return flag != null && ((bool[])flag)[0];
    }
}//end of class BuffLogic_HurtDerate

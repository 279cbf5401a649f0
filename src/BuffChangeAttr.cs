/*
 * Attribute changers chosen by BuffLogic_AttrChange. Change alters a stat on the hitter and, for
 * reversible stats, saves a value in the BuffLogicData backup table. ReChange reads that value
 * back and undoes the change. Amounts come from the config as a permille part, buffParam3 plus
 * buffParam12 for each level above 1, divided by 1000. They also use a flat part, buffParam2 plus
 * buffParam11 for each level above 1. The energy and life changers keep the empty base ReChange,
 * so their gains stay after exit.
 */
using UnityEngine;
/*************************************************
 * 改变属性类
*************************************************
 */

public class BuffChangeAttr
{
    #region 方法
    public virtual void Change( ref BuffLogicData data)
    {
    }
    public virtual void ReChange(ref BuffLogicData data)
    {
    }

    /// <summary>
    /// Example: buffParam3 200, buffParam12 50, level 3 gives (200 + 2*50) / 1000 = 0.3; at level 1
    /// only buffParam3 counts.
    /// </summary>
    public static float GetPermillageValue(int nBuffID, int nLev)
    {
        return (BuffConfig.dic[nBuffID].buffParam3 + (nLev-1)*BuffConfig.dic[nBuffID].buffParam12) / 1000.0f;
    }
    /// <summary>
    /// Example: buffParam2 5, buffParam11 2, level 3 gives 5 + 2*2 = 9.
    /// </summary>
    public static float GetValueValue(int nBuffID, int nLev)
    {
        return BuffConfig.dic[nBuffID].buffParam2 + (nLev - 1) * BuffConfig.dic[nBuffID].buffParam11;
    }
    #endregion
}
public class BuffChangeAttackSpeed : BuffChangeAttr
{
    public BuffChangeAttackSpeed() { }
    public override void Change(ref BuffLogicData data)
    {
        ShotController sc = data._goHitter.GetComponentInChildren<ShotController>();
        if (ToolsUseful.CheckNull(sc, "buff hitter is not shotController com !"))
        {
            return;
        }

        // The new fire speed is the permille part plus the flat part, not scaled by the current
        // speed; e.g. 0.5 + 1 sets it to 1.5.
        float fChangeValue = 1.0f * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) +
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);

        float fCurFireSpeed = sc.animator.GetFloat("FireSpeed");
        // Saves old minus new, e.g. 1.0 - 1.5 = -0.5, so ReChange can add it back to whatever the
        // speed is then.
        data.SetBackUpValue("changedValue", fCurFireSpeed - fChangeValue);

        sc._playerCtrler.ChangeFireSpeed(fChangeValue);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        ShotController sc = data._goHitter.GetComponentInChildren<ShotController>();
        if (ToolsUseful.CheckNull(sc, "buff hitter is not shotController com !"))
        {
            return;
        }
        // Needs a prior Change on the same data; a missing key yields null, and unboxing null to
        // float throws.
        float changedValue = (float)data.GetBackUpValue("changedValue");
        float fCurFireSpeed = sc.animator.GetFloat("FireSpeed");

        // Continuing the example, 1.5 + (-0.5) gives back 1.0.
        sc._playerCtrler.ChangeFireSpeed(fCurFireSpeed + changedValue);

        // Clears every backup key, not just this one.
        data.ClearBackUpData();
        
    }
}

public class BuffChangePlayerMoveSpeed : BuffChangeAttr
{
    public BuffChangePlayerMoveSpeed() { }
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController player = data._goHitter.GetComponent<RunPlayerController>();
        if (ToolsUseful.CheckNull(player, "buff hitter is not RunPlayerController com !"))
        {
            return;
        }

        float fChangeValue = 1.0f * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) + 
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);
        float fCurSpeed = player.moveSpeed;
        data.SetBackUpValue("changedValue", fCurSpeed - fChangeValue);

        // curMoveSpeed follows the new value only when it matched moveSpeed; when they differ, it
        // is left alone.
        if (player.curMoveSpeed == player.moveSpeed)
        {
            player.curMoveSpeed = fChangeValue;
        }
        player.moveSpeed = fChangeValue;
    }
    public override void ReChange(ref BuffLogicData data)
    {
        RunPlayerController player = data._goHitter.GetComponent<RunPlayerController>();
        if (ToolsUseful.CheckNull(player, "buff hitter is not RunPlayerController com !"))
        {
            return;
        }
        float changedValue = (float)data.GetBackUpValue("changedValue");
        float fCurSpeed = player.moveSpeed;

        // The same match test guards the undo, so a curMoveSpeed that differs from moveSpeed is
        // not reset.
        if (player.moveSpeed == player.curMoveSpeed)
        {
            player.curMoveSpeed = fCurSpeed + changedValue;
        }
        player.moveSpeed = fCurSpeed + changedValue;

        data.ClearBackUpData();

    }
}

/// <summary>
/// Adds energy once per execute and has no undo. Example: maxMP 100, permille 0.1, flat 5 adds 15.
/// </summary>
public class BuffChangeEnergy : BuffChangeAttr
{
    public BuffChangeEnergy() { }
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }
        //添加能量
        float fChangeValue = rpc.maxMP * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) + 
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);
        rpc.AddMP(fChangeValue);
    }
}

public class BuffChangeEnergyCoverSpeed : BuffChangeAttr
{
    public BuffChangeEnergyCoverSpeed() { }
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }

        // The speed times 1 + permille is cast to int, then the flat part is added; for example
        // 10 * 1.2 + 5 = 17, as the pet skill preview counts it.
        int nChangedValue = (int)(rpc.RecoverSpeed * (1.0f + BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev))) + 
            (int)BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);

        // Stores the increase, new minus old, and ReChange subtracts it from the speed current at
        // exit.
        data.SetBackUpValue("changedSpeed", nChangedValue - rpc.RecoverSpeed);
        rpc.SetMpRecoverSpeed(nChangedValue);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }

        int nChangedValue = (int)data.GetBackUpValue("changedSpeed");
        data.ClearBackUpData();
        rpc.SetMpRecoverSpeed(rpc.RecoverSpeed - nChangedValue);
    }
}

/// <summary>
/// Defence is scaled, truncated to int, then the flat part is added. Example: 50 * 1.1 = 55, plus 3
/// gives 58, and 8 is stored; exit sets 58 - 8 = 50.
/// </summary>
public class BuffChangeDefence : BuffChangeAttr
{
    public BuffChangeDefence() { }
    public override void Change(ref BuffLogicData data)
    {
        RunHealth runHealth = data._goHitter.GetComponentInChildren<RunHealth>();
        if (runHealth == null)
        {
            return;
        }
        // The same applies here: defence times 1 + permille is cast to int, then the flat part
        // is added.
        int nChangeDefence = (int)(runHealth.defense * (1.0f + BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev))) +
            (int)BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);

        data.SetBackUpValue("changedDefence", nChangeDefence - runHealth.defense);
        runHealth.SetDefence(nChangeDefence);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        // The stored delta is read before the null check, so a missing key throws even when the
        // target has no RunHealth.
        int nChangeDefence = (int)data.GetBackUpValue("changedDefence");
        RunHealth runHealth = data._goHitter.GetComponentInChildren<RunHealth>();
        if (runHealth == null)
        {
            return;
        }

        int total = runHealth.defense - nChangeDefence;
        runHealth.SetDefence(total);
        
        data.ClearBackUpData();
       
    }
}
/// <summary>
/// 改变Hp属性
/// </summary>
public class BuffChangeLife : BuffChangeAttr
{
    public BuffChangeLife() { }
    /// <summary>
    /// Adds life once per execute from the maximum health, with nothing to undo; e.g. totalHealth
    /// 200, permille 0.1, flat 10 adds 30.
    /// </summary>
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }

        float fChangeValue = rpc.myRunhealth.totalHealth * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) +
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);
        rpc.myRunhealth.AddLife(fChangeValue);
    }
}

public class BuffChangetLifeMax : BuffChangeAttr
{
    public BuffChangetLifeMax() { }
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }

        float fChangeValue = rpc.myRunhealth.totalHealth * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) +
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);
        // Stores the raw increase, e.g. 30 for a max of 200, so exit subtracts 30 from the max
        // current at that time.
        data.SetBackUpValue("changedValue", fChangeValue);

        // Passes false to SetTotalHealth where the next changer passes true; that flag is the only
        // difference between the two.
        rpc.myRunhealth.SetTotalHealth(rpc.myRunhealth.totalHealth + fChangeValue, false);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }
        float fChangedValue = (float)data.GetBackUpValue("changedValue");
        float fTotal = rpc.myRunhealth.totalHealth - fChangedValue;
        rpc.myRunhealth.SetTotalHealth(fTotal, false);
    }
}

public class BuffChangeLifeMaxAndCurLife : BuffChangeAttr
{
    public BuffChangeLifeMaxAndCurLife() { }
    public override void Change(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }

        float fChangeValue = rpc.myRunhealth.totalHealth * BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev) +
            BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);

        data.SetBackUpValue("changedValue", fChangeValue);
        rpc.myRunhealth.SetTotalHealth(rpc.myRunhealth.totalHealth + fChangeValue, true);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        RunPlayerController rpc = data._goHitter.GetComponent<RunPlayerController>();
        if (rpc == null)
        {
            return;
        }
        float fChangedValue = (float)data.GetBackUpValue("changedValue");
        float fTotal = rpc.myRunhealth.totalHealth - fChangedValue;
        rpc.myRunhealth.SetTotalHealth(fTotal, true);
    }
}

public class BuffChangeAttackPower : BuffChangeAttr
{
    public BuffChangeAttackPower() { }
    public override void Change(ref BuffLogicData data)
    {
        ShotController sc = data._goHitter.GetComponentInChildren<ShotController>();
        if (sc == null)
        {
            return;
        }
        // Same pattern as defence on attackPower: scale by 1 + permille, truncate, add the flat
        // part, and store new minus old.
        int nChangeAttackPower = (int)(sc.attackPower * (1.0f + BuffChangeAttr.GetPermillageValue(data._nBuffID, data._nLev))) +
            (int)BuffChangeAttr.GetValueValue(data._nBuffID, data._nLev);

        data.SetBackUpValue("changedValue", nChangeAttackPower - sc.attackPower);

        sc.SetAttackPower(nChangeAttackPower);
    }
    public override void ReChange(ref BuffLogicData data)
    {
        ShotController sc = data._goHitter.GetComponentInChildren<ShotController>();
        if (sc == null)
        {
            return;
        }
        int nChangedValue = (int)data.GetBackUpValue("changedValue");

        // Subtracts only the stored delta, so changes made to attackPower in the meantime are
        // kept.
        int total = sc.attackPower - nChangedValue;
        sc.SetAttackPower(total);
    }
}

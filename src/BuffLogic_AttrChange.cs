/*
 * Logic for stat buffs. It reads buffParam1 from the buff's config as a BuffLogic_AttrChangeType
 * and picks the matching changer. Change runs on each execute and ReChange on exit. It never asks
 * for early exit, so these buffs end only by duration or removal.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 属性加成
/// </summary>
public class BuffLogic_AttrChange : IBuffLogic
{

    private Dictionary<BuffLogic_AttrChangeType, BuffChangeAttr> _dict
        = new Dictionary<BuffLogic_AttrChangeType, BuffChangeAttr>();

    public BuffLogic_AttrChange()
    {
        _dict.Add(BuffLogic_AttrChangeType.Life, new BuffChangeLife());
        _dict.Add(BuffLogic_AttrChangeType.Energy, new BuffChangeEnergy());
        _dict.Add(BuffLogic_AttrChangeType.Attack, new BuffChangeAttackPower());
        _dict.Add(BuffLogic_AttrChangeType.EnergyRecover, new BuffChangeEnergyCoverSpeed());
        _dict.Add(BuffLogic_AttrChangeType.Defender, new BuffChangeDefence());
        _dict.Add(BuffLogic_AttrChangeType.AttackSpeed, new BuffChangeAttackSpeed());
        _dict.Add(BuffLogic_AttrChangeType.LifeMax, new BuffChangetLifeMax());
        _dict.Add(BuffLogic_AttrChangeType.LifeMaxAndCurLife, new BuffChangeLifeMaxAndCurLife());
        _dict.Add(BuffLogic_AttrChangeType.MoveSpeed, new BuffChangePlayerMoveSpeed());
    }
    #region IBuffLogic

    /// <summary>
    /// Explicit interface member, reachable only through an IBuffLogic reference.
    /// </summary>
    int IBuffLogic.LogicID
    {
        get { return (int)BuffLogicID.AttrChange; }
    }

    public void BuffEnter(ref BuffLogicData data)
    {
        
    }

    public void BuffExcute(ref BuffLogicData data)
    {
        BuffConfig config = BuffConfig.dic[data._nBuffID];
        BuffLogic_AttrChangeType type = (BuffLogic_AttrChangeType)config.buffParam1;
        // A type with no changer makes the dictionary indexer throw. Interval buffs reach this on
        // every tick, and exit reverses only the delta stored by the latest Change.
        _dict[type].Change(ref data);
        
    }

    public void BuffExit(ref BuffLogicData data, bool bAuto)
    {
        BuffConfig config = BuffConfig.dic[data._nBuffID];
        BuffLogic_AttrChangeType type = (BuffLogic_AttrChangeType)config.buffParam1;
        _dict[type].ReChange(ref data);
    }

    /// <summary>
    /// Always false; the owner's duration check alone decides when these buffs end.
    /// </summary>
    public bool CheckNeedExit(ref BuffLogicData data)
    {
        return false;
    }

    #endregion
    
}

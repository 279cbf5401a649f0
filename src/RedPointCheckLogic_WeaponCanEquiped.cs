/*
 * Marks each hero as able to equip a weapon when its weaponUniID is 0 and WeaponInfo reports an
 * equippable weapon for that hero id, and ORs those marks into one aggregate. Hero-list, weapon
 * add, weapon delete and equip events all trigger a full rebuild followed by a broadcast. Only the
 * aggregate is broadcast; per-hero results are available only through CheckParam.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedPointCheckLogic_WeaponCanEquiped : BaseRedPointCheckLogic
{
    #region field
    private bool _bOrValue = false;
    private Dictionary<int, bool> _dictCheck = new Dictionary<int, bool>();
    #endregion

    #region override method
    public override void Init()
    {
        base.Init();
        CommonFrameManager.Instance()._event.On_GetAllHero_Event += _event_OnGetAllHeroEvent;
        WeaponInfo.Instance()._event.Add_Weapon_Event += _event_AddWeaponEvent;
        WeaponInfo.Instance()._event.Delete_Weapon_Event += _event_DeleteWeaponEvent;
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet += _event_WeaponEquipNetworkEvent;
    }

    public override void UnInit()
    {
        base.UnInit();
        CommonFrameManager.Instance()._event.On_GetAllHero_Event -= _event_OnGetAllHeroEvent;
        WeaponInfo.Instance()._event.Add_Weapon_Event -= _event_AddWeaponEvent;
        WeaponInfo.Instance()._event.Delete_Weapon_Event -= _event_DeleteWeaponEvent;
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= _event_WeaponEquipNetworkEvent;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();
        _dictCheck.Clear();
        _bOrValue = false;
        foreach (var each in HeroInfo.Instance().heroProperDic)
        {
            // Both conditions must hold: the slot must be empty and a weapon must be available for
            // this hero id.
            if (each.Value.weaponUniID == 0 && WeaponInfo.Instance().CheckExistCanEquip(each.Key))
            {
                _dictCheck.Add(each.Key, true);
                _bOrValue = _bOrValue || true;
            }
            else
            {
                _dictCheck.Add(each.Key, false);
                _bOrValue = _bOrValue || false;
            }
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();
        // Sent without a hero id, so listeners receive only the any-hero value.
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.WeaponCanEquiped, _bOrValue);
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);
        if(objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }
        // Heroes not seen in the last rebuild read as false instead of throwing.
        if(!_dictCheck.ContainsKey((int)objParam))
        {
            return false;
        }
        return _dictCheck[(int)objParam];
    }

    void ReGenerateOrValue()
    {
        _bOrValue = false;
        foreach(var each in _dictCheck)
        {
            _bOrValue = _bOrValue || each.Value;
        }
    }
    #endregion

    #region event
    /// <summary>
    /// Every handler in this region does the same full rebuild, whatever changed.
    /// </summary>
    private void _event_OnGetAllHeroEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    void _event_AddWeaponEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    void _event_DeleteWeaponEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    void _event_WeaponEquipNetworkEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }
    #endregion
}

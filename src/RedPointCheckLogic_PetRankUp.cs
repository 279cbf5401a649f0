/*
 * Keeps the pet rank-up badge state for every pet. GenerateCheck rebuilds a map from pet id to
 * IsCanShowRankRedPoint for each pet in PetInfo, along with an OR of all entries, and
 * SendCheckEvent broadcasts one event per pet. A gain-list event, or a count change on an item
 * whose itemType is 1, triggers that full rebuild. Single-pet events go through ReCheckPet, which
 * refreshes one entry, recomputes the OR and broadcasts only that pet. CheckParam answers reads
 * from the cached state without recomputing.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedPointCheckLogic_PetRankUp : BaseRedPointCheckLogic
{
    #region field
    /// <summary>
    /// True when at least one pet entry in _dictCan is true. CheckParam returns it for a null or 0
    /// parameter.
    /// </summary>
    private bool _bOrValue = false;
    private Dictionary<int, bool> _dictCan = new Dictionary<int, bool>();
    #endregion

    #region override method
    public override void Init()
    {
        base.Init();
        GlobalDelegate.Instacne().Change_Item_Count_Event += _event_OnChangeItemCountEvent;
        PetInfo.Instance()._event.Pet_GainList_Event += _event_GainListEvent;
        PetInfo.Instance()._event.Pet_Add_Event += _event_PetAddEvent;
        PetInfo.Instance()._event.Pet_Equip_Change_Event += _event_PetEquipChangeEvent;
        PetInfo.Instance()._event.Pet_Rank_Change_Event += _event_PetRankChangeEvent;
        PetInfo.Instance()._event.Pet_Level_Change_Event += _event_PetLevelChangeEvent;
    }

    /// <summary>
    /// Removes the same six handlers Init added, so a released instance stops reacting to pet and
    /// item events.
    /// </summary>
    public override void UnInit()
    {
        base.UnInit();
        PetInfo.Instance()._event.Pet_GainList_Event -= _event_GainListEvent;
        PetInfo.Instance()._event.Pet_Add_Event -= _event_PetAddEvent;
        PetInfo.Instance()._event.Pet_Equip_Change_Event -= _event_PetEquipChangeEvent;
        PetInfo.Instance()._event.Pet_Rank_Change_Event -= _event_PetRankChangeEvent;
        PetInfo.Instance()._event.Pet_Level_Change_Event -= _event_PetLevelChangeEvent;
        GlobalDelegate.Instacne().Change_Item_Count_Event -= _event_OnChangeItemCountEvent;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();
        // Clearing first is required because Dictionary.Add throws on a key that is already
        // present.
        _dictCan.Clear();
        _bOrValue = false;
        foreach (var each in PetInfo.Instance().petInfoDic)
        {
            if(each.Value.IsCanShowRankRedPoint())
            {
                _dictCan.Add(each.Key, true);
                _bOrValue = _bOrValue || true;
            }
            else
            {
                _dictCan.Add(each.Key, false);
                _bOrValue = _bOrValue || false;
            }
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();
        foreach (var each in _dictCan)
        {
            RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.PetRankUp, each.Value, each.Key);
        }
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);
        // The parameter is unboxed with (int), so a boxed value of another type throws
        // InvalidCastException. Id 0 is treated like null and means any pet.
        if (objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }
        if (!_dictCan.ContainsKey((int)objParam))
        {
            return false;
        }
        return _dictCan[(int)objParam];
    }

    void ReGenerateOrValue()
    {
        _bOrValue = false;
        foreach (var each in _dictCan)
        {
            _bOrValue = _bOrValue || each.Value;
        }
    }

    /// <summary>
    /// Adds an entry for a pet that was missing at the last full rebuild. The pet must exist in
    /// petInfoDic, or the indexer below throws KeyNotFoundException.
    /// </summary>
    void ReCheckPet(int nPetId)
    {
        if(!_dictCan.ContainsKey(nPetId))
        {
            _dictCan.Add(nPetId, false);
        }
        _dictCan[nPetId] = PetInfo.Instance().petInfoDic[nPetId].IsCanShowRankRedPoint();
        // Recomputed after the entry changes so the aggregate can also drop to false, for example
        // when the only lit pet stops qualifying.
        ReGenerateOrValue();
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.PetRankUp, _dictCan[nPetId], nPetId);
    }
    #endregion

    #region event
    void _event_GainListEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    void _event_PetAddEvent(int nPetId)
    {
        ReCheckPet(nPetId);
    }

    void _event_PetEquipChangeEvent(int nPetId, List<int> ids)
    {
        ReCheckPet(nPetId);
    }

    void _event_PetRankChangeEvent(int nPetId)
    {
        ReCheckPet(nPetId);
    }

    void _event_PetLevelChangeEvent(int nPetId)
    {
        ReCheckPet(nPetId);
    }

    private void _event_OnChangeItemCountEvent(int nItemId)
    {
        // ItemConfig.dic must contain the item id, or this throws. Items of any other itemType are
        // ignored.
        int type = ItemConfig.dic[nItemId].itemType;
        if( type == 1)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }
    #endregion
}

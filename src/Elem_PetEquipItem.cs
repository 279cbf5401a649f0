/*
 * Sets up one pet equipment slot in one of three states: worn, not owned, or owned but not worn.
 * An owned, unworn item is marked equippable or not by comparing the pet's level with the item's
 * level limit. Clicking such an item opens the equip frame, and confirming there sends PetInfo an
 * equip request for that single item.
 */
using System.Collections.Generic;
using UnityEngine;


public class Elem_PetEquipItem : MonoBehaviour
{
    private SingleItem _comItem;
    private int _nItemId;

    private int _nCheckLev;
    private int _nPetId;

    public SingleItem singleItem
    {
        get { return _comItem; }
    }

    void Awake()
    {
        // The component is cached here, so InitEquip must run after Awake.
        _comItem = GetComponent<SingleItem>();
    }

    public void InitEquip(int nPetId, int nEquipId)
    {
        _nPetId = nPetId;
        if (PetInfo.Instance().petInfoDic[nPetId].IsEquiped(nEquipId))
        {
            //已经穿在身上
            singleItem.InitItem(nEquipId, 1);
        }
        else if (TreasureInfo.Instance().GetItemCount(nEquipId) == 0)
        {
            //没有装备
            singleItem.SetUnEquipment(nEquipId, 1, null);
        }
        else
        {
            ItemConfig itemConfig = ItemConfig.dic[nEquipId];
            // The id and level are stored only in this branch, which is also the only one that
            // attaches the click handler that later reads them.
            _nItemId = nEquipId;
            _nCheckLev = PetInfo.Instance().petInfoDic[nPetId].petLevel;
            if (PetInfo.Instance().petInfoDic[nPetId].petLevel >= itemConfig.itemLimitLevel)
            {
                singleItem.SetCanEquipment(nEquipId, 1, OnClickEquipItem);
            }
            else
            {
                singleItem.SetCannotEquipment(nEquipId, 1, OnClickEquipItem);
            }
        }
    }

    void OnClickEquipItem(int _itemID, ItemType _type, int _count)
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_EQUIP, AfterLoadEquipFrame);
    }

    void AfterLoadEquipFrame()
    {
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_EQUIP);
        if (null != frame)
        {
            EquipItemFrame frameEquip = frame as EquipItemFrame;
            frameEquip.InitFrame(_nItemId, _nCheckLev, AfterClickEquipItem);
        }
    }

    void AfterClickEquipItem()
    {
        List<int> vecNew = new List<int>();
        vecNew.Add(_nItemId);
        PetInfo.Instance().Req_Equiped(_nPetId, vecNew);
    }
}

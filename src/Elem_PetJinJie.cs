/*
 * Shows the items a pet needs for its next rank (进阶), lets the player equip them one by one or all
 * at once, and switches to a rank-up button once all four are equipped. UpdatePet fills the four
 * slots from GetWillEquipIds and counts the ones already equipped. It then uses that count to
 * choose the button and lists the pet's equipment attribute bonuses. While enabled it listens to
 * PetInfo events: the "before" handlers back up the shown pet's attributes, and the change
 * handlers rebuild the view and start the value-change animations.
 */
using System.Collections.Generic;
using UnityEngine;

// 进阶
public class Elem_PetJinJie : MonoBehaviour
{
    /// <summary>
    /// Only the first four slots are filled; UpdatePet refuses to run with fewer than four.
    /// </summary>
    public SingleEquipItem[] _equips;
    public UIButton _btnEquip ;
    public UIButton _btnJinJie;

    public UILabel _btnText;
    public UIControl_List _lstAttrs;
    public Elem_AttrShowLine _PrefabAttr;

    void OnEnable()
	{
        PetInfo.Instance()._event.Pet_Equip_Change_Before_Event += OnPetEquipedBeforeChanged;
        PetInfo.Instance()._event.Pet_Rank_Change_Before_Event += OnPetRankBeforeChanged;
        PetInfo.Instance()._event.Pet_Equip_Change_Event += OnPetEquipedChanged;
        PetInfo.Instance()._event.Pet_Rank_Change_Event += OnPetRankChanged;
        
    }

    void OnDisable()
	{
        PetInfo.Instance()._event.Pet_Equip_Change_Before_Event -= OnPetEquipedBeforeChanged;
        PetInfo.Instance()._event.Pet_Rank_Change_Before_Event -= OnPetRankBeforeChanged;
        PetInfo.Instance()._event.Pet_Equip_Change_Event -= OnPetEquipedChanged;
        PetInfo.Instance()._event.Pet_Rank_Change_Event -= OnPetRankChanged;
    }
    
    /// <summary>
    /// How many of the current rank's required items the pet already wears; 4 makes the main button
    /// the rank-up button.
    /// </summary>
    int _nCurEquipItemCount = 0;
    SinglePetInfo _curPet;
    public void UpdatePet(SinglePetInfo petInfo)
    {
        if (petInfo == null) return;
        if (_equips.Length < 4)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---我勒个去，装备至少4个吧？！");
            return;
        }
        // _curPet must be set before GetWillEquipIds runs, because that method reads it.
        _nCurEquipItemCount = 0;
        _curPet = petInfo;

		int[] nWillEquips = GetWillEquipIds();
		// Any list other than exactly four ids leaves the slots untouched and the count at 0, so
		// the equip button is shown.
		if (nWillEquips != null && nWillEquips.Length == 4)
		{
			for (int i = 0; i < nWillEquips.Length; i++)
			{
				_equips[i].InitEquipItem(nWillEquips[i], 1, CheckEquipState, ClickEquipIfCan);
				if (_curPet.IsEquiped(nWillEquips[i]))
				    _nCurEquipItemCount += 1;
			}
		}

		UpdatePet_UpdateBtn(petInfo);
        UpdatePet_UpdateEquipAttrAddtion(petInfo);
    }
    /// <summary>
    /// Checks run in order: equipped, then owned, then level. For example, an owned item with
    /// itemLimitLevel 25 on a level-20 pet gives CanNotEquip, while an equipped one gives Equiped
    /// whatever the level.
    /// </summary>
    SingleEquipItem.EquipItemState CheckEquipState(int nEquipId)
    {
        if (_curPet.IsEquiped(nEquipId))
            return SingleEquipItem.EquipItemState.Equiped;
        if (TreasureInfo.Instance().GetItemCount(nEquipId) <= 0)
            return SingleEquipItem.EquipItemState.NoHave;
        ItemConfig config = ItemConfig.dic[nEquipId];
        if(_curPet.petLevel >= config.itemLimitLevel)
            return SingleEquipItem.EquipItemState.CanEquip;
        return SingleEquipItem.EquipItemState.CanNotEquip;
    }
    /// <summary>
    /// Wraps the single id in a list so it uses the same request as the one-key equip.
    /// </summary>
    void ClickEquipIfCan(int nItemId)
    {
        List<int> ids = new List<int>();
        ids.Add(nItemId);
        PetInfo.Instance().Req_Equiped(_curPet.petID, ids);
    }

    /// <summary>
    /// Set by UpdatePet_UpdateBtn; picks what the shared click handler does.
    /// </summary>
    bool _bBtnIsJinJie = false;
    public void OnBnClick()
    {
        if (_bBtnIsJinJie)
            OnClickBtnJinJie();
        else
            OnClickBtnOneKey();
    }


    /// <summary>
    /// Returns the needItem array for the pet's current rank, which lists the items needed to
    /// advance from it. Ranks outside 1–5 return null, as do a missing pet config or advance
    /// config.
    /// </summary>
    int[] GetWillEquipIds()
    {
        if (_curPet == null) return null;
        if (!PetConfig.dic.ContainsKey(_curPet.petID)) return null;
        int nWillRank = _curPet.petRank;
        PetConfig petCfg = PetConfig.dic[_curPet.petID];

        int nAdvancedId = petCfg.petAdvancedId;
        if (!HeroAdvanced.dic.ContainsKey(nAdvancedId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到进阶ID：" + nAdvancedId);
            return null;
        }
        HeroAdvanced nAdvance = HeroAdvanced.dic[nAdvancedId];
        
        
        int[] nNeedFindEquips = null;
        switch (nWillRank)
        {
            case 1: nNeedFindEquips = nAdvance.needItem1; break;
            case 2: nNeedFindEquips = nAdvance.needItem2; break;
            case 3: nNeedFindEquips = nAdvance.needItem3; break;
            case 4: nNeedFindEquips = nAdvance.needItem4; break;
            case 5: nNeedFindEquips = nAdvance.needItem5; break;
        }
        return nNeedFindEquips;
    }

    /// <summary>
    /// Gathers every required item that is owned, allowed at the pet's level and not yet worn. Ids
    /// missing from ItemConfig are skipped. It sends one request only if anything qualifies.
    /// </summary>
    void OnClickBtnOneKey()
    {
        int[] nNeedFindEquips = GetWillEquipIds();
        if (nNeedFindEquips == null || nNeedFindEquips.Length == 0)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---nNeedFindEquips 找不到装备们");
            return;
        }

        List<int> shouldEquipIds = new List<int>();
        for (int i = 0; i < nNeedFindEquips.Length; i++)
        {
            if (!ItemConfig.dic.ContainsKey(nNeedFindEquips[i]))
            {
                Debug.LogWarning("<color=orange>[Warning]</color>---" + nNeedFindEquips[i] + " can't find in ItemConfig");
                continue;
            }
            ItemConfig nItemCfg = ItemConfig.dic[nNeedFindEquips[i]];
            // 如果有装备，且没有装备，且等级满足，则加入到装备队列中
            if (TreasureInfo.Instance().GetItemCount(nNeedFindEquips[i]) > 0
                && _curPet.petLevel >= nItemCfg.itemLimitLevel
                && !_curPet.IsEquiped(nNeedFindEquips[i]))
            {
                shouldEquipIds.Add(nNeedFindEquips[i]);
            }
        }
        
        if (shouldEquipIds.Count > 0)
            PetInfo.Instance().Req_Equiped(_curPet.petID, shouldEquipIds);
    }

    void OnClickBtnJinJie()
    {
        if(_curPet!= null)
            PetInfo.Instance().Req_Uprank(_curPet.petID);
    }

    /// <summary>
    /// Backs up the pet's attributes before the change lands, ahead of the change handler that
    /// shows the attribute change numbers.
    /// </summary>
    void OnPetRankBeforeChanged(int nPetId)
    {
        if (_curPet == null || _curPet.petID != nPetId)
            return;
        PetInfo.Instance().petInfoDic[nPetId].BackUpAttrs();
    }
    void OnPetEquipedBeforeChanged(int nPetId)
    {
        if (_curPet == null || _curPet.petID != nPetId)
            return;      
		PetInfo.Instance().petInfoDic[nPetId].BackUpAttrs();
    }

    /// <summary>
    /// Ignores other pets. After rebuilding, it pulses the lines of the attributes each new item
    /// adds. Only when ids are given does it show the change numbers.
    /// </summary>
    void OnPetEquipedChanged(int nPetId, List<int> ids)
    {
        if (_curPet == null || _curPet.petID != nPetId)
            return;

        UpdatePet(_curPet);
        if (ids != null)
        {
            for (int i = 0; i < ids.Count; i++)
                PlayValueChangedAnim(ids[i]);
            ToolsUseful.GenerateAndShowPetAttrChangeNumAnim(nPetId);
        }

    }
    /// <summary>
    /// Passes null ids so no line pulses, then shows the change numbers itself.
    /// </summary>
    void OnPetRankChanged(int nPetId)
    {
        OnPetEquipedChanged(nPetId, null);
        ToolsUseful.GenerateAndShowPetAttrChangeNumAnim(nPetId);
    }

    
    /// <summary>
    /// At rank 5 or above with all four equipped, both buttons are hidden, but _bBtnIsJinJie stays
    /// true.
    /// </summary>
    void UpdatePet_UpdateBtn(SinglePetInfo petInfo)
    {
        if (_nCurEquipItemCount == 4)
        {
            _btnEquip.gameObject.SetActive(false);
            _btnJinJie.gameObject.SetActive(true);
            _bBtnIsJinJie = true;
        }
        else
        {
            _btnEquip.gameObject.SetActive(true);
            _btnJinJie.gameObject.SetActive(false);
            _bBtnIsJinJie = false;
        }

        // 星级满了，按钮啥也不显示
        if (petInfo.petRank >= 5 && _bBtnIsJinJie)
        {
            _btnEquip.gameObject.SetActive(false);
            _btnJinJie.gameObject.SetActive(false);
            return;
        }
    }


    /// <summary>
    /// Each line stores its attribute id as item data so GetLineByItemData can find it later. Speed
    /// is shown with two decimals; the others are truncated to int, so a bonus of 0.6 becomes 0.
    /// Values of 0 or below get no line.
    /// </summary>
    void UpdatePet_UpdateEquipAttrAddtion(SinglePetInfo petInfo)
    {
        _lstAttrs.ResetContent();
        int nATK = (int)petInfo.GetEquipAttrAddtion(3);
        if (nATK > 0)
            CreateAndAddLine("gongji", nATK + string.Empty ).SetItemData(3);

        int nCrit = (int) petInfo.GetEquipAttrAddtion(5);
        if (nCrit > 0 )
            CreateAndAddLine("baoji", nCrit + string.Empty).SetItemData(5);

        float fSpeed = petInfo.GetEquipAttrAddtion(7);
        if (fSpeed > 0)
            CreateAndAddLine("gongsu", ToolsUseful.Retain2Decimals(fSpeed)).SetItemData(7);
        
        int nCritDamage = (int)petInfo.GetEquipAttrAddtion(6);
        if (nCritDamage > 0)
            CreateAndAddLine("baojishanghai", nCritDamage + string.Empty).SetItemData(6);

    }

    Elem_AttrShowLine CreateAndAddLine(string strAttrKey, string strValue)
    {
        var obj = _lstAttrs.CreateAndAddItem(_PrefabAttr);
        Elem_AttrShowLine attrLine = obj.GetComponent<Elem_AttrShowLine>();
        attrLine.SetLineData(Localization.Get(strAttrKey), "+" + strValue, false);
        return attrLine;
    }

    #region 播放数值改变的动画

    /// <summary>
    /// Attributes with no line, for example because their bonus is zero, are skipped in
    /// ScaleAttrByEquipt.
    /// </summary>
    void PlayValueChangedAnim(int nEquiped)
    {
        for (int i = 0; i < ItemConfig.dic[nEquiped].itemPropertyAddition.Length; i++)
        {
            ScaleAttrByEquipt(ItemConfig.dic[nEquiped].itemPropertyAddition[i]);
        }
    }

    /// <summary>
    /// Linear search of the list by stored item data; null if no line matches.
    /// </summary>
    Elem_AttrShowLine GetLineByItemData(int nItemData)
    {
        for (int i = 0; i < _lstAttrs.ElemCount(); i++)
        {
            if (_lstAttrs.GetItemAt(i).GetItemData() == nItemData)
            {
               return (Elem_AttrShowLine)_lstAttrs.GetItemAt(i); 
            }
        }
        return null;
    }


    void ScaleAttrByEquipt(int nAttrType)
    {
        Elem_AttrShowLine line = GetLineByItemData(nAttrType);
        if(line != null)
            line.PlayAnim();
    }

    #endregion

}

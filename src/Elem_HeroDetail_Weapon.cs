/*
 * Shows one hero's equipped weapon in a detail panel. InitWeaponDetail stores the hero id and
 * calls SetWeaponInfo, which rereads the hero's weapon ids and then rebuilds the attribute rows,
 * the equip-state widgets and the level-up cost, in that order. Level-up and unequip send a
 * request through WeaponInfo and attach a handler. That handler detaches itself, recomputes the
 * hero's attributes and refreshes the panel. A weaponUniID of 0 means no weapon and is checked
 * before any weaponInfoDic lookup.
 */
using UnityEngine;

public class Elem_HeroDetail_Weapon : MonoBehaviour
{
    //	装备显示
    public SingleItem_Weapon weaponIcon;
    public Transform trWeaponDetail;
    public UILabel weaponName_UIlabel;
    public UILabel weaponLevel_UIlabel;

    //	属性显示
    public UIControl_List _lstAttr;
    public Elem_AttrUpgradeShowLine _prefabAttr;

    //	升级按钮花费显示

    public UILabel levelupCost_UIlabel;

    //	装备状态显示
    public Transform _trEquiped;
    public Transform _trNoEquiped;
    public Transform trUnEquiped;
    public Transform trNoEquip;

    	public Transform _trMaxLevShow;
    public Transform _trLevelUpBtn;

    /// <summary>
    /// SetLevelupCost sets this while an equipped weapon is below its level limit and clears it at
    /// the limit; OnClickLevelupBtn does nothing while it is false.
    /// </summary>
    bool canUpgrade;

    public EventDelegate _edWeaponLvUp;
    public EventDelegate _edChangeWeapon;

    int heroID;
    /// <summary>
    /// 0 when the hero has no weapon; otherwise the key into WeaponInfo.weaponInfoDic, while
    /// weaponID keys WeaponConfig.dic.
    /// </summary>
    int weaponUniID;
    int weaponID;

    public void InitWeaponDetail(int _heroID)
    {
        // Removing before adding keeps a single subscription when the panel is initialised more
        // than once.
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
        GlobalDelegate.Instacne().On_Click_Back_Event += OnClickBackEvent;
        heroID = _heroID;
        SetWeaponInfo();
    }
    void OnClickBackEvent()
    {
        
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
    }

    public void OnClickChangeWeaponBtn()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWEAPON, null, false);
        ChooseWeaponFrame showFrame = (ChooseWeaponFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWEAPON);
        // The callback runs after a choice is made in the frame, refreshing this panel and then
        // the optional _edChangeWeapon.
        showFrame.InitFrame(heroID, delegate
        {
            SetWeaponInfo();
            if (_edChangeWeapon != null)
            {
                _edChangeWeapon.Execute();
            }
        });
    }

    public void OnClickLevelupBtn()
    {
        if (!canUpgrade)
        {
            return;
        }
        // Resource 2 must cover the cost from GetUpgradeNeedConsumeGold; otherwise a message box
        // with a buy action is shown and no request is sent.
        if (BankInfo.Instance().GetReourceValueByID(2) < GetUpgradeNeedConsumeGold())
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
            return;
        }
        // The handler is attached before the request so the response is caught, and removed first
        // so repeated clicks do not stack it.
        WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event -= AfterLevelup;
        WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event += AfterLevelup;
        WeaponInfo.Instance().WeaponLevelup(weaponUniID);
    }
    public void OnClickUnEquipWeapon()
    {
        if (weaponUniID == 0)
        {
            return;
        }
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterUnEquipWeapon;
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet += AfterUnEquipWeapon;
        WeaponInfo.Instance().WeaponEquipReq(weaponUniID, heroID, sysaria.puton_off_enum.PUT_OFF_TYPE);
    }


    void SetWeaponInfo()
    {
        // Ids are reread from the hero on each call because a change, unequip or level-up may have
        // replaced them.
        weaponUniID = HeroInfo.Instance().heroProperDic[heroID].weaponUniID;
        weaponID = HeroInfo.Instance().heroProperDic[heroID].weaponID;
        Update_WeaponAttrInfo();
        Update_EquipItem();
        SetLevelupCost();
    }
    void Update_WeaponAttrInfo()
    {
        // Cleared first so old rows disappear even when no weapon is equipped.
        _lstAttr.ResetContent();
        if (weaponUniID == 0)
        {
            return;
        }
        int weaponLevel = WeaponInfo.Instance().weaponInfoDic[HeroInfo.Instance().heroProperDic[heroID].weaponUniID].weaponLevel;
        // Below the limit, each row shows the current value and the next level's value, with the
        // upgrade mark; at the limit, both columns show the current value.
        if (weaponLevel < WeaponConfig.dic[weaponID].weaponLevelLimit)
        {
            for (int i = 0; i < WeaponConfig.dic[HeroInfo.Instance().heroProperDic[heroID].weaponID].weaponPropertyAddition.Length; i++)
            {
                Elem_AttrUpgradeShowLine elem = (Elem_AttrUpgradeShowLine)_lstAttr.CreateAndAddItem(_prefabAttr);
                elem.SetLineData(Localization.Get(PropertyDefine.dic[WeaponConfig.dic[weaponID].weaponPropertyAddition[i]].propertyDefine),
                    "+" + CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel).ToString(), 
                    CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel + 1).ToString(),false);
                elem.EnableUpgrade(true);
            }
        }
        else
        {
            for (int i = 0; i < WeaponConfig.dic[HeroInfo.Instance().heroProperDic[heroID].weaponID].weaponPropertyAddition.Length; i++)
            {
                Elem_AttrUpgradeShowLine elem = (Elem_AttrUpgradeShowLine)_lstAttr.CreateAndAddItem(_prefabAttr);
                elem.SetLineData(Localization.Get(PropertyDefine.dic[WeaponConfig.dic[weaponID].weaponPropertyAddition[i]].propertyDefine), 
                    "+" + CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel).ToString(), 
                    CalcAttriValue(i, WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel).ToString(),false);
                elem.EnableUpgrade(false);
            }
        }
    }
    void Update_EquipItem()
    {
        if (weaponUniID == 0)
        {
            _trNoEquiped.gameObject.SetActive(true);
            _trEquiped.gameObject.SetActive(false);

            // With no weapon, trUnEquiped shows when SortWeapon finds candidates for this hero,
            // and trNoEquip shows otherwise.
            if (CheckCanEquipWhenNoEquip())
            {
                trNoEquip.gameObject.SetActive(false);
                trUnEquiped.gameObject.SetActive(true);
            }
            else
            {
                trNoEquip.gameObject.SetActive(true);
                trUnEquiped.gameObject.SetActive(false);
            }
        }
        else
        {
            _trNoEquiped.gameObject.SetActive(false);
            _trEquiped.gameObject.SetActive(true);
            weaponName_UIlabel.text = Localization.Get(WeaponConfig.dic[weaponID].weaponName);
            // Rank is shifted up by one before the name colour is chosen.
            ToolsUseful.SetQualityColor(WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponRank+1, weaponName_UIlabel, ToolsUseful.QualityColorType.Pet);
            // Reads as current level over limit, for example "3 / 20".
            weaponLevel_UIlabel.text = WeaponInfo.Instance().weaponInfoDic[HeroInfo.Instance().heroProperDic[heroID].weaponUniID].weaponLevel + " / " + WeaponConfig.dic[weaponID].weaponLevelLimit;
            weaponIcon.InitItem(weaponUniID);
            weaponIcon.itemCount_UIlabel.text = string.Empty;
        }  
    }

    /// <summary>
    /// Returns the base value plus the per-level step times (level - 1). With base 10, step 2 and
    /// level 3 the result is 10 + 2 * 2 = 14, and level 1 gives the base.
    /// </summary>
    float CalcAttriValue(int index, int level)
    {
        float value = 0;
        value = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[index] + WeaponConfig.dic[weaponID].weaponPropertyPram[index] * (level - 1);
        return value;
    }

    /// <summary>
    /// With no weapon, only the max-level marker is hidden. Otherwise it shows either the cost with
    /// the button or "M" with the marker, and sets canUpgrade to match.
    /// </summary>
    void SetLevelupCost()
    {
        if (weaponUniID == 0)
        {
            _trMaxLevShow.gameObject.SetActive(false);
            return;
        }
        int weaponLevel = WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel;
        if (weaponLevel < WeaponConfig.dic[weaponID].weaponLevelLimit)
        {
            int cost = 0;
            cost = GetUpgradeNeedConsumeGold();
            levelupCost_UIlabel.text = cost + string.Empty;
            canUpgrade = true;
            _trMaxLevShow.gameObject.SetActive(false);
            _trLevelUpBtn.gameObject.SetActive(true);
        }
        else
        {
            _trMaxLevShow.gameObject.SetActive(true);
            _trLevelUpBtn.gameObject.SetActive(false);
            levelupCost_UIlabel.text = "M";
            canUpgrade = false;
        }
    }
    void AfterLevelup()
    {
        // Detaches first so this handler runs once per request; hero attributes are recomputed
        // before the panel is refreshed.
        WeaponInfo.Instance()._event.Weapon_Level_up_Network_Event -= AfterLevelup;
        HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
        SetWeaponInfo();
        if (_edWeaponLvUp != null)
        {
            _edWeaponLvUp.Execute();
        }
    }
    private void AfterUnEquipWeapon()
    {
        // Follows the same one-shot pattern as AfterLevelup, with no external callback.
        WeaponInfo.Instance()._event.Weapon_Equip_Network_Evnet -= AfterUnEquipWeapon;
        HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
        SetWeaponInfo();
    }

    void OnClickBackBtn()
    {
        HeroInfo.Instance().heroProperDic[heroID].WeaponChange_Event -= SetWeaponInfo;
        WeaponInfo.Instance()._event.Weapon_Level_Change_Event -= SetWeaponInfo;
    }

    void OnDestroy()
    {
        // Detaching on destroy keeps the global and WeaponInfo events from calling into a
        // destroyed component.
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
        WeaponInfo.Instance()._event.Weapon_Level_Change_Event -= SetWeaponInfo;
    }

    int GetUpgradeNeedConsumeGold()
    {
        // The cost grows with the current level, not level - 1 as in CalcAttriValue: base 100 and
        // step 50 at level 3 cost 100 + 50 * 3 = 250.
        return WeaponConfig.dic[weaponID].weaponConsumptionBase + WeaponConfig.dic[weaponID].weaponConsumptionPram * WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel;
    }

    private bool CheckCanEquipWhenNoEquip()
    {
        var lstSimpleWeap = WeaponInfo.Instance().SortWeapon(heroID, false);
        if (lstSimpleWeap.Count > 0)
        {
            return true;
        }
        return false;
    }

}

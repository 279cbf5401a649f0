/*
 * Shows one hero's equipped widget in a detail panel, in the same way as the weapon panel.
 * InitwidgetDetail stores the hero id, and SetWidgetInfo rereads the hero's widget ids and then
 * rebuilds the attribute rows, the equip-state display and the level-up cost. Level-up and unequip
 * go through WidgetInfo, with a self-detaching handler that recomputes hero attributes and
 * refreshes. A widgetUniID of 0 means nothing is equipped, and every widgetInfoDic lookup sits
 * behind that check.
 */
using UnityEngine;

public class Elem_HeroDetail_Widget : MonoBehaviour
{

    //	装备显示
    public SingleItem_Bag widgetIcon;
    public UILabel widgetName_UIlabel;
    public UILabel widgetLevel_UIlabel;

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
    /// True only after SetLevelupCost finds an equipped widget below its level limit; it gates
    /// OnClickLevelupBtn.
    /// </summary>
    bool canUpgrade;

    public EventDelegate _edWidgetLvUp;
    public EventDelegate _edWidgetChanged;

    int heroID;
    /// <summary>
    /// 0 when the hero has no widget; otherwise the key into WidgetInfo.widgetInfoDic, while
    /// widgetID keys WidgetConfig.dic.
    /// </summary>
    int widgetUniID;
    int widgetID;

    public void InitwidgetDetail(int _heroID)
    {
        // Removing before adding keeps one subscription across repeated initialisation.
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
        GlobalDelegate.Instacne().On_Click_Back_Event += OnClickBackEvent;
        heroID = _heroID;
        SetWidgetInfo();
    }
    void OnClickBackEvent()
    {
       
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
    }

    public void OnClickChangewidgetBtn()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHOOSEWIDGET, null, false);
        ChooseWidgetFrame showFrame = (ChooseWidgetFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHOOSEWIDGET);
        // After a choice in the frame, the panel is refreshed and the optional _edWidgetChanged
        // runs.
        showFrame.InitFrame(heroID, delegate
        {
            SetWidgetInfo();
            if (_edWidgetChanged != null)
            {
                _edWidgetChanged.Execute();
            }
        });
    }

    public void OnClickLevelupBtn()
    {
        
        if (!canUpgrade)
        {
            return;
        }
        // If resource 2 is below the cost from GetUpgradeConsumeGold, a buy prompt is shown
        // instead of sending the request.
        if (BankInfo.Instance().GetReourceValueByID(2) < GetUpgradeConsumeGold())
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
            return;
        }
        // Attached before the request so the response is caught; the preceding removal stops
        // repeated clicks from stacking handlers.
        WidgetInfo.Instance()._event.Widget_Level_up_Network_Event -= AfterLevelup;
        WidgetInfo.Instance()._event.Widget_Level_up_Network_Event += AfterLevelup;
        WidgetInfo.Instance().WidgetLevelup(widgetUniID);
    }
    public void OnClickUnEquipWidgetBtn()
    {
        // The check reads the hero's current widgetUniID, while the request sends the value cached
        // by the last SetWidgetInfo.
        if (HeroInfo.Instance().heroProperDic[heroID].widgetUniID == 0)
        {
            return;
        }
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterUnEquipWidget;
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += AfterUnEquipWidget;
        WidgetInfo.Instance().WidgetEquipReq(widgetUniID, heroID, sysaria.puton_off_enum.PUT_OFF_TYPE);
    }

    

    void SetWidgetInfo()
    {
        // Reread on every refresh because changing, unequipping or levelling may replace the
        // hero's widget.
        widgetUniID = HeroInfo.Instance().heroProperDic[heroID].widgetUniID;
        widgetID = HeroInfo.Instance().heroProperDic[heroID].widgetID;
        SetWidgetAttrInfo();
        Update_EquipWidget();
        SetLevelupCost();
    }
    void SetWidgetAttrInfo()
    {
        // Cleared first so no stale rows remain when nothing is equipped.
        _lstAttr.ResetContent();
        if (widgetUniID == 0)
        {
            return;
        }
        int widgetLevel = WidgetInfo.Instance().widgetInfoDic[HeroInfo.Instance().heroProperDic[heroID].widgetUniID].widgetLevel;
        // Values are formatted with "f2", so 14 shows as "14.00". Below the limit the next level's
        // value is shown with the upgrade mark; at the limit both columns repeat the current
        // value.
        if (widgetLevel < WidgetConfig.dic[widgetID].widgetLevelLimit)
        {
            for (int i = 0; i < WidgetConfig.dic[HeroInfo.Instance().heroProperDic[heroID].widgetID].widgetPropertyAddition.Length; i++)
            {
                Elem_AttrUpgradeShowLine elem = (Elem_AttrUpgradeShowLine)_lstAttr.CreateAndAddItem(_prefabAttr);
                elem.SetLineData(Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine),
                    "+" + CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel).ToString("f2"),
                    CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel + 1).ToString("f2"), false);
                elem.EnableUpgrade(true);
            }
        }
        else
        {
            for (int i = 0; i < WidgetConfig.dic[HeroInfo.Instance().heroProperDic[heroID].widgetID].widgetPropertyAddition.Length; i++)
            {
                Elem_AttrUpgradeShowLine elem = (Elem_AttrUpgradeShowLine)_lstAttr.CreateAndAddItem(_prefabAttr);
                elem.SetLineData(Localization.Get(PropertyDefine.dic[WidgetConfig.dic[widgetID].widgetPropertyAddition[i]].propertyDefine),
                    "+" + CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel).ToString("f2"),
                    CalcAttriValue(i, WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel).ToString("f2"), false);
                elem.EnableUpgrade(false);
            }
        }
    }

    float CalcAttriValue(int index, int level)
    {
        float value = 0;
        // Returns the base value plus the step times (level - 1). Base 1.5 and step 0.25 at level
        // 5 give 1.5 + 0.25 * 4 = 2.5, and level 1 gives the base.
        value = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[index] + WidgetConfig.dic[widgetID].widgetPropertyPram[index] * (level - 1);
        return value;
    }

    /// <summary>
    /// With no widget, only the max-level marker is hidden. Otherwise it shows the cost with the
    /// button, or "Max" with the marker at the limit, and sets canUpgrade accordingly.
    /// </summary>
    void SetLevelupCost()
    {
        if (widgetUniID == 0)
        {
            _trMaxLevShow.gameObject.SetActive(false);
            return;
        }
        int widgetLevel = WidgetInfo.Instance().widgetInfoDic[HeroInfo.Instance().heroProperDic[heroID].widgetUniID].widgetLevel;
        if (widgetLevel < WidgetConfig.dic[widgetID].widgetLevelLimit)
        {
            int cost = 0;
            cost = GetUpgradeConsumeGold();
            levelupCost_UIlabel.text = cost + string.Empty;
            canUpgrade = true;
            _trMaxLevShow.gameObject.SetActive(false);
            _trLevelUpBtn.gameObject.SetActive(true);
        }
        else
        {
            _trMaxLevShow.gameObject.SetActive(true);
            _trLevelUpBtn.gameObject.SetActive(false);
            levelupCost_UIlabel.text = "Max";
            canUpgrade = false;
        }
    }

    int GetUpgradeConsumeGold()
    {
        // The cost uses the current level directly: base 200 and step 40 at level 2 cost 200 + 40
        // * 2 = 280.
        return WidgetConfig.dic[widgetID].widgetConsumptionBase + WidgetConfig.dic[widgetID].widgetConsumptionPram * WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel;
    }

    void AfterLevelup()
    {
        // Detaching first makes the handler run once per request; hero attributes are recomputed
        // before the refresh.
        WidgetInfo.Instance()._event.Widget_Level_up_Network_Event -= AfterLevelup;
        HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
        SetWidgetInfo();
        if (_edWidgetLvUp != null)
        {
            _edWidgetLvUp.Execute();
        }
    }
    void AfterUnEquipWidget(int nHeroId)
    {
        // Uses the same one-shot pattern as AfterLevelup, without an external callback; the
        // refresh uses the stored heroID.
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= AfterUnEquipWidget;
        HeroInfo.Instance().heroProperDic[heroID].ResetAllAttribute();
        SetWidgetInfo();
    }

    void OnClickBackBtn()
    {
        
    }

    void OnDestroy()
    {
        // Detaching on destroy keeps these events from reaching a destroyed component.
        GlobalDelegate.Instacne().On_Click_Back_Event -= OnClickBackEvent;
        WidgetInfo.Instance()._event.Widget_Level_Change_Event -= SetWidgetInfo;
    }

    void Update_EquipWidget()
    {
        if (widgetUniID == 0)
        {
            _trNoEquiped.gameObject.SetActive(true);
            _trEquiped.gameObject.SetActive(false);
            // With no widget, trUnEquiped shows when CheckCanEquipWhenNoEquip passes, and
            // trNoEquip shows otherwise.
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
            widgetName_UIlabel.text = Localization.Get(WidgetConfig.dic[widgetID].widgetName);
            // Rank is shifted up by one before the name colour is picked.
            ToolsUseful.SetQualityColor(WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetRank + 1, widgetName_UIlabel, ToolsUseful.QualityColorType.Pet);
            // Shows the current level over the limit, for example "7 / 30".
            widgetLevel_UIlabel.text = WidgetInfo.Instance().widgetInfoDic[HeroInfo.Instance().heroProperDic[heroID].widgetUniID].widgetLevel + " / " + WidgetConfig.dic[widgetID].widgetLevelLimit;
            widgetIcon.InitItem(widgetUniID, ItemType.WIGEDIT);
            widgetIcon.itemCount_UIlabel.text = string.Empty;
        }
    }

    private bool CheckCanEquipWhenNoEquip()
    {
        // True when any widget exists in widgetInfoDic, whichever hero holds it, unlike the weapon
        // panel's per-hero SortWeapon check.
        if (WidgetInfo.Instance().widgetInfoDic.Count > 0)
        {
            return true;
        }
        return false;
    }
}

/*
 * Drives a hero's star-up panel. It previews the attribute gains of the next star, shows the held
 * and needed counts of the hero's piece item, shows the gold cost, and sends the star-up request.
 * Init must run its steps in order: UpdateHeroAttribute sets _bIsTotalStar, which Update_Consume
 * reads, and itemID must be stored before SetStarupItem. While enabled, the panel snapshots
 * attributes before a star-up, re-inits and animates after one, and recounts pieces when items are
 * added.
 */
using UnityEngine;

public class Elem_HeroDetail_Starup : MonoBehaviour
{
    public UILabel _lbTitle;
    public UIControl_List _lstAttr;
    public Elem_AttrShowLine _prefabAttr;
    public SingleItem _itemJueXing;

    public UILabel _itemCurCount;
    public UILabel _itemNeedCount;
    public UILabel _lbConsumeContent;

    public Transform _trTopStar;
    public UIButton _btnUpgrade;

    private int heroID;       //英雄ID
    int itemID;        //消耗道具ID
    /// <summary>
    /// True when the hero has no next star; at that point the cost reads 0 and the needed count
    /// reads 0.
    /// </summary>
    bool _bIsTotalStar = false;
    /// <summary>
    /// Set by SetStarupItem and checked by OnClickStarUpBtn before any request is sent.
    /// </summary>
    bool _bItemEnough = false;

    /// <summary>
    /// Set by Update_Consume. It stays 0 at max star or when the cost table index is out of range,
    /// so the gold check then passes.
    /// </summary>
    private int _nCurNeedGold = 0;

    #region LogicMethod

    void Start()
    {
    }

    void OnEnable()
    {
        HeroInfo.Instance()._event.Hero_Star_Up_Before_Network_Event += _eventOnHeroStarUpBeforeNetWorkEvent;
        HeroInfo.Instance()._event.Hero_Star_Up_Network_Event += AfterClickStarUpBtn;
        // The item event passes an item id, and SetStarupItem ignores any id other than this
        // hero's piece item.
        TreasureInfo.Instance()._event.Add_Item_Event += SetStarupItem;
    }

    void OnDisable()
    {
        TreasureInfo.Instance()._event.Add_Item_Event -= SetStarupItem;
        HeroInfo.Instance()._event.Hero_Star_Up_Before_Network_Event -= _eventOnHeroStarUpBeforeNetWorkEvent;
        HeroInfo.Instance()._event.Hero_Star_Up_Network_Event -= AfterClickStarUpBtn;
    }

    void Destroy()
    {

    }



    public void Init(int _heroID)
    {
        heroID = _heroID;
        UpdateHeroAttribute();

        // The field must be set before the call, because SetStarupItem returns early when its
        // argument differs from itemID.
        itemID = Hero.dic[_heroID].PieceItemID;
        SetStarupItem(itemID);

        Update_Title();
        Update_Consume();
    }

    /// <summary>
    /// 点击 觉醒 按钮
    /// </summary>
    public void OnClickStarUpBtn()
    {
        // Gold is checked before pieces, and both must pass before HeroStarUp is called.
        if (BankInfo.Instance().GetReourceValueByID((int)CURRENCYTYPE.CURRENCY_GOLD) < _nCurNeedGold)
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
            return;
        }
        if (!_bItemEnough)
        {
            MessageBox.instance.ShowMessage(Localization.Get("Require_Material"), 2.0f);
            return;
        }
        Debug.Log("<color=yellow>[ToDo]</color>---发送觉醒消息", this);
        HeroInfo.Instance().HeroStarUp(heroID);
    }

    private void _eventOnHeroStarUpBeforeNetWorkEvent(int nHeroId)
    {
        if (nHeroId != heroID) { return; }

        HeroInfo.Instance().heroProperDic[nHeroId].BackUpAttrs();
    }

    void AfterClickStarUpBtn(int nHeroId)
    {
        Debug.Log("<color=yellow>[ToDo]</color>---觉醒了！！", this);
        Init(heroID);
        ToolsUseful.GenerateAndShowHeroAttrChangeNumAnim(nHeroId);
    }

    void SetStarupItem(int _itemID)
    {
        int needNum = 0;
        int itemNum = 0;

        if (itemID != _itemID)
        {
            return;
        }

        _bItemEnough = false;

        // This recomputes the flag against HERO_STARLEVEL.NOSTAR5 and overwrites the value
        // UpdateHeroAttribute set.
        _bIsTotalStar = HeroInfo.Instance().heroProperDic[heroID].star + 1 > (int)HERO_STARLEVEL.NOSTAR5 ? true : false;
        if (itemID == _itemID)
        {
            _itemJueXing.InitItem(itemID, 1, null, false);
            if (_bIsTotalStar)
            {
                _itemJueXing.InitItem(itemID, 1, null, false);
                _itemNeedCount.text = 0 + "";
                _itemCurCount.text = (TreasureInfo.Instance().soulStoneDic.ContainsKey(itemID) ? TreasureInfo.Instance().soulStoneDic[itemID] : 0) + "";
                _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomGreen);
                return;
            }


            // The needed count is indexed by the current star, so a hero at star 2 reads
            // ItemNum[2].
            needNum = Hero.dic[heroID].ItemNum[HeroInfo.Instance().heroProperDic[heroID].star];
            if (TreasureInfo.Instance().soulStoneDic.ContainsKey(itemID))
            {
                itemNum = TreasureInfo.Instance().soulStoneDic[itemID];
                _itemCurCount.text = itemNum + "";
                // The held count turns red when short (for example 8 held with 10 needed) and
                // green otherwise.
                if (itemNum < needNum)
                {
                    _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomRed);
                }
                else
                {
                    _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomGreen);
                }
            }
            else
            {
                itemNum = 0;
                _itemCurCount.text = "0";
                _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomRed);
            }

            _itemNeedCount.text = needNum + "";
        }

        // This is reached only below max star. For example, 10 held with 10 needed marks the
        // pieces as enough.
        if (itemNum >= needNum)
        {
            _bItemEnough = true;
        }

    }

    void UpdateHeroAttribute()
    {
        int starLevelNow = HeroInfo.Instance().heroProperDic[heroID].star;
        int starLevelNext = starLevelNow + 1;
        _lstAttr.ResetContent();
        // A hero at star 5 gives a next star of 6, so the upgrade button is hidden, the top-star
        // marker is shown and the list stays empty.
        if (starLevelNext > 5)
        {
            _bIsTotalStar = true;
            _btnUpgrade.gameObject.SetActive(false);
            _trTopStar.gameObject.SetActive(true);
            return;
        }

        _bIsTotalStar = false;
        _btnUpgrade.gameObject.SetActive(true);
        _trTopStar.gameObject.SetActive(false);
        int hpOld = HeroInfo.Instance().heroProperDic[heroID].hp_Display;
        float growNumStar_old = HeroInfo.Instance().heroProperDic[heroID].growNumStar;
        int attackOld = HeroInfo.Instance().heroProperDic[heroID].attack_Display;
        int critOld = HeroInfo.Instance().heroProperDic[heroID].crit_Display;

        DataFormat.HeroProperty heroProperty = HeroInfo.Instance().heroProperDic[heroID];
        // The shared HeroProperty is set to the next star only to read its display values. Each
        // line shows the difference, so HP going from 1000 to 1200 shows "+200".
        heroProperty.ResetStar(starLevelNext);
        int hpNew = heroProperty.hp_Display;
        GenerateAttrLine("shengming", "+" + (hpNew - hpOld));
        float growNumStar_New = heroProperty.growNumStar;
        GenerateAttrLine("chengzhang", "+" + ToolsUseful.Retain2Decimals(growNumStar_New - growNumStar_old));
        int attackNew = heroProperty.attack_Display;
        GenerateAttrLine("gongji", "+" + (attackNew - attackOld));
        int critNew = heroProperty.crit_Display;
        GenerateAttrLine("baoji", "+" + (critNew - critOld));

        // Restores the current star; without this step the hero in HeroInfo would keep the next
        // star's stats.
        heroProperty.ResetStar(starLevelNext - 1);
    }

    private void GenerateAttrLine(string strNameKey, string strValue)
    {
        Elem_AttrShowLine line = _lstAttr.CreateAndAddItem(_prefabAttr, null).GetComponent<Elem_AttrShowLine>();
        line.SetLineData(Localization.Get(strNameKey), strValue, false);
    }

    private void Update_Title()
    {
        int starLevelNow = HeroInfo.Instance().heroProperDic[heroID].star;
        int starLevelNext = starLevelNow + 1;
        if (starLevelNext > 5)
        {
            _lbTitle.text = string.Empty;
            return;
        }

        // The localized format string is filled with the next star number.
        _lbTitle.text = string.Format(Localization.Get("Xxingjuexingshuxingjiacheng"), starLevelNext);
    }

    private void Update_Consume()
    {
        _nCurNeedGold = 0;
        _lbConsumeContent.text = string.Empty;

        // This relies on UpdateHeroAttribute having set _bIsTotalStar earlier in Init.
        if (_bIsTotalStar)
        {
            _lbConsumeContent.text = "0";
            return;
        }

        int starLevelNow = HeroInfo.Instance().heroProperDic[heroID].star;
        // The cost is indexed by the current star, so star 2 reads heroStarConsumption[2]. An
        // index out of range logs a warning and leaves the label empty with a cost of 0.
        int starLevelNext = starLevelNow;
        if (starLevelNext < 0 || starLevelNext >= Hero.dic[heroID].heroStarConsumption.Length)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + heroID + "'s heroStarConsumption length is wrong !");
            return;

        }
        _nCurNeedGold = Hero.dic[heroID].heroStarConsumption[starLevelNext];
        _lbConsumeContent.text += _nCurNeedGold;
    }
    #endregion
}

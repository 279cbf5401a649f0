/*
 * Previews the pet's next star (觉醒): title, attribute gains from the current star to the next,
 * pieces and gold required, and what the awaken button does. UpdatePet clears the click handler
 * and rebuilds everything. UpdatePet_JueXingItem and UpdatePet_JueXingBtn then choose one handler,
 * which OnBnClickJueXing simply invokes. Star events are subscribed from Start to OnDestroy, but
 * the item-added event only while enabled. When this pet's pieces increase, the view is refreshed.
 */
using System;
using UnityEngine;

public class Elem_PetJueXing : MonoBehaviour
{

    public UILabel _lbTitle;
    public UIControl_List _lstAttr;
    public Elem_AttrShowLine _prefabAttr;

    public SingleItem _itemJueXing;
    public UIButton _btnJueXing;
    public UILabel _itemCurCount;
    public UILabel _itemNeedCount;
    public UILabel _lbConsumeContent;

    public Transform _trTopStar;

    SinglePetInfo _curPet;
    /// <summary>
    /// Chosen during UpdatePet; if it stays null, for example with no pet config or a bad
    /// consumption table, clicking does nothing.
    /// </summary>
    Action _OnClickBtnJueXing;
    void Start()
    {
        PetInfo.Instance()._event.Pet_Star_Change_Before_Event += OnStarBeforeChanged;
        PetInfo.Instance()._event.Pet_Star_Change_Event += OnStarChanged;
    }
    void OnEnable()
    {
        TreasureInfo.Instance()._event.Add_Item_Event += OnAddItemEvent;
    }
    void OnDisable()
    {
        TreasureInfo.Instance()._event.Add_Item_Event -= OnAddItemEvent;
    }
    void OnDestroy()
    {
        PetInfo.Instance()._event.Pet_Star_Change_Before_Event -= OnStarBeforeChanged;
        PetInfo.Instance()._event.Pet_Star_Change_Event -= OnStarChanged;
    }

    /// <summary>
    /// Refreshes only when the added item is this pet's piece item.
    /// </summary>
    void OnAddItemEvent(int nItemId)
    {
        if (_curPet == null) return;
        if (!PetConfig.dic.ContainsKey(_curPet.petID)) return;
        
        PetConfig pc = PetConfig.dic[_curPet.petID];
        if (pc.petPieceItemID == nItemId) //如果是自己的宠物碎片增加了（可以是分解后拿到的，也可以是获取的）这个时候可能需要升级了
        {
            UpdatePet(_curPet);
        }
    }

    public void UpdatePet(SinglePetInfo petInfo)
    {
        // Cleared first, otherwise the guard in UpdatePet_JueXingBtn would keep a handler from the
        // previous pet or state.
        _OnClickBtnJueXing = null;
        if (petInfo == null) return;
        _curPet = petInfo;
        // A pet at star 5 gives 6 here, which every method below treats as maxed.
        int nWillStar = petInfo.petStar + 1;

        string strTitle = string.Empty;
        //  如果星级满了，就把顶部的星星显示出来
        if (nWillStar > 5)
        {
            _trTopStar.gameObject.SetActive(true);
            strTitle = string.Empty;
        }
        else
        {
            _trTopStar.gameObject.SetActive(false);
            strTitle = string.Format(Localization.Get("Xxingjuexingshuxingjiacheng"), nWillStar);
        }

        _lbTitle.text = strTitle;

        UpdatePet_AttrList(petInfo, nWillStar);
        PetConfig pc = null;
        if (PetConfig.dic.ContainsKey(petInfo.petID))
            pc = PetConfig.dic[petInfo.petID];
        UpdatePet_JueXingItem(petInfo, pc, nWillStar);
    }

    public void OnBnClickJueXing()
    {
        if (_curPet == null) return;
        if (_OnClickBtnJueXing != null)
            _OnClickBtnJueXing();
    }

    void OnBnClickJueXing_GoldNotEnough()
    {
        ChooseWarningFrame.MessageBox(Localization.Get("tishi"),
            Localization.Get("tishi_jinbibugou_gobuy"),
            ChooseWarningFrame.MessageBox_BuyGold);
    }

    void OnBnClickJueXing_GoldEnough()
    {
        PetInfo.Instance().Req_Upstar(_curPet.petID);
    }

    void OnBnClickJueXing_ItemNotEnough()
    {
        ChooseWarningFrame.MessageBox(Localization.Get("tishi"),
            Localization.Get("Require_Material"));
    }
    void OnBnClickJueXing_LevelMax()
    {
        ChooseWarningFrame.MessageBox(Localization.Get("tishi"),
            string.Format(Localization.Get("yijingshizuigaodengji"), string.Empty));
    }

    /// <summary>
    /// Backs up the shown pet's attributes before the star change, so the change handler can show
    /// the number changes.
    /// </summary>
    void OnStarBeforeChanged(int nPetId)
    {
        if (_curPet == null || _curPet.petID != nPetId)
            return;
        PetInfo.Instance().petInfoDic[nPetId].BackUpAttrs();
    }

    public void OnStarChanged(int nPetId)
    {
        if (_curPet == null || _curPet.petID != nPetId)
            return;
        UpdatePet(_curPet);
        Debug.LogWarning("<color=orange>[Warning]</color>---~~OnStarChanged~~~~");
        ToolsUseful.GenerateAndShowPetAttrChangeNumAnim(nPetId);
    }

    /// <summary>
    /// In the maxed branch the button is hidden and the piece slot shows the piece item with need
    /// and cost 0. Otherwise both lookups use index nWillStar-1: a star-2 pet looks up
    /// petStarItemNum[2] and petStarConsumption[2].
    /// </summary>
    void UpdatePet_JueXingItem(SinglePetInfo petInfo, PetConfig config, int nWillStar)
    {
        if (nWillStar > 5)
        {
            _itemJueXing.SetUnEquipment(0, 0);
            _itemNeedCount.text = "0";
            _itemCurCount.text = TreasureInfo.Instance().GetItemCount(config.petPieceItemID) + string.Empty;
            _lbConsumeContent.text = "0";
            _btnJueXing.gameObject.SetActive(false);

            _OnClickBtnJueXing = OnBnClickJueXing_LevelMax;

            _itemJueXing.InitItem(config.petPieceItemID
                ,1
                ,null
                , false);
            DecorateSingleItem_CheckCount.Decorate_HideCountShow(_itemJueXing);
            _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomGreen);
            return;
        }

        _btnJueXing.gameObject.SetActive(true);

        if (config == null)
        {
            _lbConsumeContent.text = "0";
            _itemJueXing.SetUnEquipment(0, 0);
            return;
        }

        _itemJueXing.InitItem(config.petPieceItemID
            , config.petStarItemNum[nWillStar - 1]
            , null
            , false);
        DecorateSingleItem_CheckCount.Decorate_HideCountShow(_itemJueXing);

        int nCurCount = TreasureInfo.Instance().GetItemCount(config.petPieceItemID);

        
        _itemCurCount.text = (string.Empty + nCurCount);
        _itemNeedCount.text = string.Empty + config.petStarItemNum[nWillStar - 1];
        bool bItemEnough = false;
        // Red if short of the needed pieces, green if at or above it.
        if (nCurCount < config.petStarItemNum[nWillStar - 1])
        {
            _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomRed);
            bItemEnough = false;
        }
        else
        {
            _itemCurCount.color = ColorFactory.GetColor(ColorName.CustomGreen);
            bItemEnough = true;
        }

        _lbConsumeContent.text = string.Empty;
        int nAdvanceLevelIndex = nWillStar - 1;
        // A consumption table too short for this star logs a warning and returns before the button
        // handler is chosen.
        if (nAdvanceLevelIndex < 0 || nAdvanceLevelIndex >= config.petStarConsumption.Length)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + _curPet.petID + "'s petStarConsumption length is wrong !");
            return;
        }
        _lbConsumeContent.text += config.petStarConsumption[nAdvanceLevelIndex];

        UpdatePet_JueXingBtn(bItemEnough, config.petStarConsumption[nAdvanceLevelIndex]);
    }

    /// <summary>
    /// A lack of pieces wins over a lack of gold. With enough pieces, 500 gold and a cost of 1000,
    /// the click opens the buy-gold prompt.
    /// </summary>
    void UpdatePet_JueXingBtn(bool bItemEnough, int nNeedConsumeGold)
    {
        // 已经设置好了入口，就不设置了
        if (_OnClickBtnJueXing != null)
            return;

        // 如果等级满足，道具足够，货币不足，则点击，弹出补充金币界面
        if (!bItemEnough)
        {
            _OnClickBtnJueXing = OnBnClickJueXing_ItemNotEnough;
            return;
        }

        int nCurGold = (int)BankInfo.Instance().GetReourceValueByID((int)ResourceType.Gold);
        if (nCurGold >= nNeedConsumeGold)
        {
            // 如果装备充足，货币充足        进阶
            _OnClickBtnJueXing = OnBnClickJueXing_GoldEnough;
        }
        else
        {
            // 如果装备充足，货币不足        弹出对话框
            _OnClickBtnJueXing = OnBnClickJueXing_GoldNotEnough;
        }
    }


    /// <summary>
    /// When maxed the list is left empty. Each gain is the same generator run at the current and
    /// the next star with the other inputs unchanged. Attack 120 at star 2 and 135 at star 3 shows
    /// "+15". The "zidan" line is always a fixed "+1".
    /// </summary>
    void UpdatePet_AttrList(SinglePetInfo petInfo, int nWillStar)
    {
        _lstAttr.ResetContent();

        if (nWillStar > 5)
        {
            return;
        }

        // 马上攻击次数变成+1
        GenerateAttrLine("zidan", "+1");
        // 再是成长变化
        float fOldGrow = SinglePetInfo.GenerateGrowNumber(petInfo.petID, petInfo.petRank, petInfo.petStar);
        float fNewGrow = SinglePetInfo.GenerateGrowNumber(petInfo.petID, petInfo.petRank, nWillStar);

        GenerateAttrLine("chengzhang", "+" + ToolsUseful.Retain2Decimals(fNewGrow - fOldGrow));

        // 再是攻击

        int nOldAtk = SinglePetInfo.GenerateAttack(petInfo.petID, petInfo.petStar, petInfo.petLevel, petInfo.petRank);
        int nNewAtk = SinglePetInfo.GenerateAttack(petInfo.petID, nWillStar, petInfo.petLevel, petInfo.petRank);
        GenerateAttrLine("gongji", "+" + (nNewAtk - nOldAtk ));

        // 再是暴击
        int nOldCrit = SinglePetInfo.GenerateCrit(petInfo.petID, petInfo.petStar, petInfo.petLevel, petInfo.petRank);
        int nNewCrit = SinglePetInfo.GenerateCrit(petInfo.petID, nWillStar, petInfo.petLevel, petInfo.petRank);
        GenerateAttrLine("baoji", "+" + (nNewCrit - nOldCrit));
    }

    void GenerateAttrLine(string strNameKey, string strValue)
    {
        var obj = _lstAttr.CreateAndAddItem(_prefabAttr);
        Elem_AttrShowLine attrLine = obj.GetComponent<Elem_AttrShowLine>();
        attrLine.SetLineData(Localization.Get(strNameKey), strValue, false);
    }
}

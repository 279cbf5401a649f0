/*
 * Shows every hero in a sorted grid beside the slots of one battle lineup, either the attack or
 * the defence lineup, and lets the player edit that lineup. Init binds the frame to one
 * BattleSeqMgr entry and registers OnBattleArraySet as its change callback, then builds the grid,
 * slots and stats. Slot picks and the Auto button record the affected hero IDs in
 * _lstNeedUpdateHeroIds and send a request. When the lineup change arrives, the callback refreshes
 * only those grid items and then clears the set. Clicking a grid item opens the hero page, offers
 * to summon the hero for gold, or shows where to get pieces.
 */
using UnityEngine;
using System.Collections.Generic;

//图鉴+编队+玩家队列设置界面
public class CharacterInterfaceFrame : IFrame
{
    public UIControl_List heroItemsList;
    public SingleHero myHeroItem;
    public SingleHeroSlot[] heroSlots;
    public Transform[] trArrows;
    public UILabel _lbPowerStat;
    public UILabel _lbHeroCount;
    public Transform _btnAuto;
    public Transform _btnOk;

    /// <summary>
    /// Hero IDs whose grid items OnBattleArraySet must re-initialise; OnChooseHero and
    /// OnBnClickAuto fill it. A set keeps a hero that is both leaving and joining the lineup from
    /// being refreshed twice.
    /// </summary>
    HashSet<int> _lstNeedUpdateHeroIds = new HashSet<int>();

    /// <summary>
    /// OnEnable refreshes slots only after Init has bound a sequence type, because ResetSlot reads
    /// BattleSeqMgr for _eCurType.
    /// </summary>
    bool _bIsInit = false;
    /// <summary>
    /// Stays None until Init; Init_BattleSeqInit reads it to unregister the previously bound
    /// sequence before switching.
    /// </summary>
    BattleSeqType _eCurType = BattleSeqType.None;

    void OnEnable()
    {
        if(_bIsInit)
        {
            ResetSlot();
        }
    }

    void OnDisable()
    {
        // Clears HeroInfo's team-choosing flag whenever the frame is disabled, as OnBattleArraySet
        // also does after a lineup change.
        HeroInfo.Instance().isChooseingHeroTeam = false;
    }

    void OnDestroy()
    {
        // Drops the change registration that Init_BattleSeqInit made for the current type.
        BattleSeqMgr.Instance[_eCurType].UnRegisterSeqChangeEvent();
    }

    public BattleSeqType battleSeqType
    {
        get { return _eCurType; }
    }

    #region Init
    //玩家进攻阵形 玩家防守阵形
    public static IFrame ShowPlayerBattleSeqInterface(BattleSeqType eType)
    {
        // The frame is shown first and then fetched; Init runs only when the lookup returns a
        // frame, and the returned IFrame may be null.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERINTERFACE, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
        if (frame != null)
        {
            CharacterInterfaceFrame _frame = (CharacterInterfaceFrame)frame;
            _frame.Init(eType);
        }

        return frame;
    }

    public void Init(BattleSeqType eType = BattleSeqType.PlayerBattleSeq)
    {
        // Init_BattleSeqInit must run before the other steps, because each of them reads
        // BattleSeqMgr.Instance[_eCurType].
        _bIsInit = true;

        Init_BattleSeqInit(eType);
        ResetGrid();
        ResetSlot();
        HideArrows();
        UpdatePowerStat();
        UpdateHeroCount();
    }

    protected override void OnActive(bool _active)
    {
        base.OnActive(_active);
    }

    void Init_BattleSeqInit(BattleSeqType eType)
    {
        // Only one registration is kept at a time: the old type's callback is removed before
        // OnBattleArraySet is registered on the new type.
        if (_eCurType != BattleSeqType.None)
        {
            BattleSeqMgr.Instance.GetBattleSeq(_eCurType).UnRegisterSeqChangeEvent();
        }
        _eCurType = eType;
        BattleSeqMgr.Instance[_eCurType].RegisterSeqChangeEvent(OnBattleArraySet);

        // The attack lineup shows Auto and hides OK, and the defence lineup does the reverse; any
        // other type leaves both buttons unchanged.
        switch (eType)
        {
            case BattleSeqType.PlayerBattleSeq:
                {
                    _btnAuto.gameObject.SetActive(true);
                    _btnOk.gameObject.SetActive(false);
                }
                break;
            case BattleSeqType.PlayerDefSeq:
                {
                    _btnAuto.gameObject.SetActive(false);
                    _btnOk.gameObject.SetActive(true);
                }
                break;
        }
    }

    void ResetGrid()
    {
        heroItemsList.ResetContent();
        // Adds one item per entry in Hero.dic, owned or not, and initialises each item with its
        // own hero ID against the current sequence.
        foreach (var kv in Hero.dic)
        {
            heroItemsList.CreateAndAddItem(myHeroItem, delegate(UIControl_ListItemBase item) {
                item.GetComponent<SingleHero>().Init(BattleSeqMgr.Instance[_eCurType], kv.Key, OnClickSingleHero);
            });
        }
        
        //排序
        heroItemsList.ReSortCustom(CompareHeroItems);
    }
    public void ResetSingleItemContent(int _heroID)
    {
        // Re-initialises only the first item with a matching heroID; if none matches, nothing
        // happens.
        for (int i = 0; i < heroItemsList.Items.Count; i++)
        {
            SingleHero singleHero = (SingleHero)heroItemsList.Items[i];
            if (singleHero.heroID == _heroID)
            {
                singleHero.Init(BattleSeqMgr.Instance[_eCurType], _heroID, OnClickSingleHero);
                break;
            }
        }
    }

    public int CompareHeroItems(Transform tr1, Transform tr2)
    {
        SingleHero seniorHero = tr1.GetComponent<SingleHero>();
        SingleHero juniorHero = tr2.GetComponent<SingleHero>();
        // Heroes with enough pieces come first, then summoned heroes, then ascending heroID. For
        // example, a summoned hero without enough pieces sorts after one that has enough; two
        // heroes with neither, with IDs 5 and 3, give 5 - 3 = 2, so ID 3 comes first.
        if (seniorHero.isPieceSufficent && !juniorHero.isPieceSufficent)
            return -1;
        else if (!seniorHero.isPieceSufficent && juniorHero.isPieceSufficent)
            return 1;
        else if (seniorHero.isSummmoned && !juniorHero.isSummmoned)
            return -1;
        else if (!seniorHero.isSummmoned && juniorHero.isSummmoned)
            return 1;
        return seniorHero.heroID - juniorHero.heroID;
    }

    void ResetSlot()
    {
        // heroSlots needs at least SeqCount entries; slot i shows the hero ID at sequence index i.
        for (int i = 0; i < BattleSeqMgr.Instance[_eCurType].SeqCount(); ++i)
        {
            heroSlots[i].Init(BattleSeqMgr.Instance[_eCurType], BattleSeqMgr.Instance[_eCurType].GetByIndex(i), i, OnChooseHero, OnClickHero);
        }
    }

    void OnChooseHero(int _heroID, int _index)
    {
        // Records every hero now in the lineup plus the chosen one, so that both the hero leaving
        // and the hero joining are refreshed when the change arrives.
        _lstNeedUpdateHeroIds.Clear();
        for (int i = 0; i < BattleSeqMgr.Instance[_eCurType].SeqCount(); ++i)
        {
            _lstNeedUpdateHeroIds.Add(BattleSeqMgr.Instance[_eCurType].GetByIndex(i));
        }
        _lstNeedUpdateHeroIds.Add(_heroID);
        // Edits a new list, so the manager's lineup stays unchanged until the change callback
        // fires.
        List<int> seqIDList = new List<int>(BattleSeqMgr.Instance[_eCurType].GetList());
        if (seqIDList[_index] != _heroID)
        {
            int heroSeqIndex = -1;
            // Has no break, so the last matching index wins.
            for (int k = 0; k < seqIDList.Count; k++)
            {
                if (seqIDList[k] == _heroID)
                {
                    heroSeqIndex = k;
                }
            }
            // A chosen hero already in the lineup swaps places with the occupant of _index. For
            // example, [7,0,9] with hero 9 chosen for index 0 becomes [9,0,7]. A hero not yet in
            // the lineup simply replaces the occupant.
            if (heroSeqIndex >= 0)
            {
                seqIDList[heroSeqIndex] = seqIDList[_index];
            }
        }
        seqIDList[_index] = _heroID;

        Debug.Log("ChangeSeq : " + _eCurType + "id : " + seqIDList[0] + " : " + seqIDList[1] + " : " + seqIDList[2]);
        // Only the first three positions are sent, so the lineup list needs at least three
        // entries.
        BattleSeqMgr.Instance[_eCurType].Req_ChangeSeq(new int[] { seqIDList[0], seqIDList[1], seqIDList[2] });
    }

    void OnBattleArraySet()
    {
        // Refreshes only the recorded items instead of rebuilding the whole grid, then refreshes
        // the slots, arrows and power.
        foreach (int heroID in _lstNeedUpdateHeroIds)
        {
            ResetSingleItemContent(heroID);
        }
        _lstNeedUpdateHeroIds.Clear();
        ResetSlot();
        HideArrows();
        HeroInfo.Instance().isChooseingHeroTeam = false;
        UpdatePowerStat();
    }

    void OnClickSingleHero(SingleHero _singlehero)
    {
        // Summoned heroes open their hero page; unsummoned heroes with enough pieces get a summon
        // prompt; the rest get the piece-route frame.
        if (_singlehero.isSummmoned)
        {
            //弹出英雄界面
            OnClickHero(_singlehero.heroID);
        }
        else
        {
            //没有召唤，碎片够，召唤
            if (_singlehero.isPieceSufficent)
            {
                // The gold cost is the sum of the first heroActiveStarLevel entries of
                // heroStarConsumption; for example, level 2 with [100, 300, ...] gives 400.
                int needResource = 0;
                for (int i = 0; i < Hero.dic[_singlehero.heroID].heroActiveStarLevel; i++)
                {
                    needResource += Hero.dic[_singlehero.heroID].heroStarConsumption[i];
                }
                string content = string.Format(Localization.Get("juexingxuyaoxiaohaoXjinbi"), needResource);
                ChooseWarningFrame.MessageBox(Localization.Get("tishi"), content, delegate()
                {
                    // Gold is checked when confirm is pressed, not when the prompt opens.
                    if (BankInfo.Instance().bankItemDic[BankItemID.Gold].value < needResource)
                    {
                        ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_jinbibugou_gobuy"), ChooseWarningFrame.MessageBox_BuyGold);
                    }
                    else
                    {
                        // Removing the handler before adding it keeps a single subscription across
                        // repeated summons; AfterSummonHero unsubscribes itself when the result
                        // arrives.
                        HeroInfo.Instance()._event.Hero_Summon_Network_Event -= AfterSummonHero;
                        HeroInfo.Instance()._event.Hero_Summon_Network_Event += AfterSummonHero;
                        HeroInfo.Instance().OnClickSummon(_singlehero.heroID);
                    }
                });
            }
            else
            {
                //没有召唤，碎片不够，弹出获取途径
                int neededPiece = Hero.dic[_singlehero.heroID].PieceItemID;//所需的碎片
                int neededcount = HeroInfo.Instance().GetUnLockNeedPieceCount(_singlehero.heroID);//需要的碎片数量
                string name = Localization.Get(Hero.dic[_singlehero.heroID].heroName);
                CommonUIManager.Instance.ShowUI(ID_FRAME.ID_PETPIECEROUTE, null, false);
                PetPieceRouteFrame frame = (PetPieceRouteFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_PETPIECEROUTE); ;
                frame.lastFrame_Id = ID_FRAME.ID_CHARACTERINTERFACE;
                // The delegate turns an item ID into the localised text for the first entry of
                // that item's obtainRoute.
                frame.InitPetPiece(neededPiece, name, neededcount, delegate(int value)
                {
                    return Localization.Get(PetInfo.Instance().GetPetObtainRouteKey(ItemConfig.dic[value].obtainRoute[0]));
                });
            }
        }
    }

    //显示该英雄的信息
    public void OnClickHero(int nHeroId)
    {
        Hide();
        CommonUIManager.Instance.commonFrame.OnBnClickHeroItem(nHeroId);
    }

    void AfterSummonHero(int nHeroId)
    {
        HeroInfo.Instance()._event.Hero_Summon_Network_Event -= AfterSummonHero;
        // A full rebuild is needed because summoning changes isSummmoned and isPieceSufficent, and
        // those flags decide the sort order.
        ResetGrid();
    }
    #endregion

    #region Slots
    public void ShowArrows()
    {
        // Arrows share indices with heroSlots, which therefore needs at least as many entries as
        // trArrows; an arrow shows only over an unlocked slot.
        for (int i = 0; i < trArrows.Length; i++)
        {
            if (!heroSlots[i].isLock)
            {
                trArrows[i].gameObject.SetActive(true);
            }
            else
            {
                trArrows[i].gameObject.SetActive(false);
            }
        }
    }

    public void HideArrows()
    {
        foreach (Transform s in trArrows)
        {
            s.gameObject.SetActive(false);
        }
    }
    #endregion

    #region Button
    public void OnBnClickOk()
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---todo OnBnClickOk");
        Hide();
        CommonUIManager.Instance.commonFrame.OnClickBackBtn();

        Debug.LogWarning("<color=red>Fuck Back Btn !!!!!!!!!!!</color>---");
    }

    public void OnBnClickAuto()
    {
        List<int> liResIds = GenerateAutoTeam();
        _lstNeedUpdateHeroIds.Clear();
        // Records HeroInfo's current team and the generated IDs, then sends them through
        // Seq_BattleArraySet, filling missing positions with 0; one owned hero with ID 12 sends
        // (12,0,0).
        for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
        {
            _lstNeedUpdateHeroIds.Add(HeroInfo.Instance().heroTeamIDList[i]);
        }
        for (int i = 0; i < liResIds.Count; i++)
        {
            _lstNeedUpdateHeroIds.Add(liResIds[i]);
        }
        HeroInfo.Instance().Seq_BattleArraySet((liResIds.Count <= 0) ? 0 : liResIds[0], (liResIds.Count <= 1) ? 0 : liResIds[1], (liResIds.Count <= 2) ? 0 : liResIds[2]);
    }
    #endregion

    #region Stat
    void UpdatePowerStat()
    {
        // For the attack lineup, power is the sum of GeneratePower over the team IDs that have an
        // entry in heroProperDic, and other IDs add nothing; for the defence lineup it comes from
        // ArenaManager.
        if (_eCurType == BattleSeqType.PlayerBattleSeq)
        {
            int nTotalPower = 0;

            for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
            {
                if (HeroInfo.Instance().heroProperDic.ContainsKey(HeroInfo.Instance().heroTeamIDList[i]))
                {
                    nTotalPower +=  HeroInfo.Instance().heroProperDic[HeroInfo.Instance().heroTeamIDList[i]].GeneratePower();
                }
            }
            _lbPowerStat.text = nTotalPower.ToString();
        }
        else
        {
            _lbPowerStat.text = ArenaManager.Instance.GetDefArrayPower().ToString();
        }
    }

    void UpdateHeroCount()
    {
        int nTotalCount = Hero.dic.Count;
        int nMyCount = HeroInfo.Instance().heroProperDic.Count;
        // Shows owned over total, e.g. "5 / 20".
        _lbHeroCount.text = nMyCount + " / " + nTotalCount;
    }
    #endregion

    #region Auto
    //按前中后三个职业各取一人, 某个职业没有时用其它职业补上
    //英雄数不多于空位时全部上阵
    private List<int> GenerateAutoTeam()
    {
        int nSlotCount = 0;
        for (int i = 0; i < heroSlots.Length; i++)
        {
            if (!heroSlots[i].isLock)
            {
                nSlotCount++;
            }
        }
        int nHeroCount = HeroInfo.Instance().heroProperDic.Count;
        List<int> liResIds = new List<int>(HeroInfo.Instance().heroProperDic.Keys);
        liResIds.Sort();
        // When the owned heroes fit in the unlocked slots, all of them are returned in ascending
        // ID order.
        if (nSlotCount >= nHeroCount)
        {
            return liResIds;
        }
        List<int> liAutoIds = new List<int>();
        // Each pick takes one hero from the shared list with its own type preference. For example,
        // with three unlocked slots and owned heroes 1, 4 and 8 of type 2 plus hero 6 of type 3,
        // the result is [1,4,6].
        liAutoIds.Add(GetHeroIdByType(1, 2, 3, ref liResIds));
        if (nSlotCount > 1)
        {
            liAutoIds.Add(GetHeroIdByType(2, 3, 1, ref liResIds));
        }
        if (nSlotCount > 2)
        {
            liAutoIds.Add(GetHeroIdByType(3, 1, 2, ref liResIds));
        }
        return liAutoIds;
    }

    /// <summary>
    /// Tries the three types in the given order and returns the first hit, or 0 if no hero of any
    /// of them remains.
    /// </summary>
    private int GetHeroIdByType(int nHeroType, int nHeroType2, int nHeroType3, ref List<int> lstIds)
    {
        int nHeroId = 0;
        nHeroId = GetHeroIdByType_Single(nHeroType, ref lstIds);
        if (nHeroId == 0)
        {
            nHeroId = GetHeroIdByType_Single(nHeroType2, ref lstIds);
        }
        if (nHeroId == 0)
        {
            nHeroId = GetHeroIdByType_Single(nHeroType3, ref lstIds);
        }
        return nHeroId;
    }
    private int GetHeroIdByType_Single(int nHeroType, ref List<int> lstIds)
    {
        int nHeroId = 0;
        // Because lstIds is sorted, this takes the lowest ID of the type. Removing it from the
        // shared list stops later picks from reusing it, and the break stops the loop right after
        // the list changes.
        for (int j = 0; j < lstIds.Count; j++)
        {
            if (HeroInfo.Instance().heroProperDic[lstIds[j]].heroType == nHeroType)
            {
                nHeroId = lstIds[j];
                lstIds.Remove(nHeroId);
                break;
            }
        }
        return nHeroId;
    }
    #endregion
}

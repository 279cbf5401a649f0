/// <summary>
/// 英雄进阶检测逻辑
/// </summary>
public class RedPointCheckLogic_HeroRankUp : BaseRedPointCheckLogic
{
    /**不同物品检测结果*/
    private System.Collections.Generic.Dictionary<int, bool> _dictCan =
        new System.Collections.Generic.Dictionary<int, bool>();
    /**成员变量*/
    private bool _bOrValue = false;

    public RedPointCheckLogic_HeroRankUp()
    {
    }

    /// <summary>
    /// Subscribes to item count changes, the full hero list and four hero network results (equip,
    /// summon, rank-up and level-up). UnInit must remove each one.
    /// </summary>
    public override void Init()
    {
        base.Init();

        //当物品发生改变的时候
        GlobalDelegate.Instacne().Change_Item_Count_Event += _event_OnChangeItemCountEvent;
        //当竞技之路的所有英雄的数据到达的时候
        CommonFrameManager.Instance()._event.On_GetAllHero_Event += _event_OnGetAllHeroEvent;
        //英雄穿戴装备的网络通信
        HeroInfo.Instance()._event.Hero_Equipment_Network_Event += _event_HeroEquipmentNetworkEvent;
        //英雄召唤的网络通信
        HeroInfo.Instance()._event.Hero_Summon_Network_Event += _event_HeroSummonNetworkEvent;
        //英雄进阶网络通信
        HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event += _event_HeroRankUpNetworkEvent;
        //英雄升级网络通信
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event += _event_HeroLevelUpNetworkEvent;

    }

    public override void UnInit()
    {
        base.UnInit();

        GlobalDelegate.Instacne().Change_Item_Count_Event -= _event_OnChangeItemCountEvent;
        CommonFrameManager.Instance()._event.On_GetAllHero_Event -= _event_OnGetAllHeroEvent;
        HeroInfo.Instance()._event.Hero_Equipment_Network_Event -= _event_HeroEquipmentNetworkEvent;
        HeroInfo.Instance()._event.Hero_Summon_Network_Event -= _event_HeroSummonNetworkEvent;
        HeroInfo.Instance()._event.Hero_Rank_Up_Network_Event -= _event_HeroRankUpNetworkEvent;
        HeroInfo.Instance()._event.Hero_Level_Up_Network_Event -= _event_HeroLevelUpNetworkEvent;
    }

    /// <summary>
    /// Only owned heroes, the keys of heroProperDic, get an entry. The dictionary is cleared first,
    /// and because the keys are unique the Add calls cannot collide.
    /// </summary>
    public override void GenerateCheck()
    {
        base.GenerateCheck();

        //清理数据
        _dictCan.Clear();
        _bOrValue = false;

        //遍历所有英雄并生成标识
        foreach(var each in HeroInfo.Instance().heroProperDic)
        {
            //当前英雄可获得装备的标识
            bool bCanEquip = CheckHeroCanShowRedPoint(each.Key);

            _dictCan.Add(each.Key, bCanEquip);

            //或值
            _bOrValue |= bCanEquip;
        }
    }

    /// <summary>
    /// 检测某一个英雄是否可以获取装备
    /// </summary>
    /// <param name="nHeroID">英雄id</param>
    /// <returns>检测结果</returns>
    private bool CheckHeroCanShowRedPoint(int nHeroID)
    {
        //当前英雄的进阶物品
        System.Collections.Generic.List<HeroAdvanceItemInfo> arrItem =
            HeroInfo.Instance().CheckHeroAdvanceItem(nHeroID);
        //当前英雄是否可以获取
        bool bResult = true;

        // Scans the advance items. The first CanEquip item returns true at once. Any state other
        // than CanEquip or Full marks the hero as blocked, but the scan goes on because a later
        // CanEquip still wins.
        for (int i = 0; i < arrItem.Count; ++i)
        {
            //存在着可获取的
            if(arrItem[i].state == SingleEquipItem.EquipItemState.CanEquip)
            {
                return true;
            }
            //存在着不满足条件的
            else if(arrItem[i].state != SingleEquipItem.EquipItemState.Full)
            {
                bResult = false;
            }
        }

        //满足不存在着不能获取的且不能进阶的
        if(bResult && !HeroInfo.Instance().IsMaxRankLevel(nHeroID))
        {
            // Without a CanEquip item, a hero is flagged only when every item is Full (or the list
            // is empty) and the hero is below max rank. Example: [Full, Full] below max rank gives
            // true; [Full, any other state] gives false.
            return true;
        }

        return false;
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.HeroRankUp, _bOrValue, null);
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        // Null or 0 returns the overall result. Otherwise the boxed int is taken as a hero id, and
        // an unknown hero returns false.
        if(objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }

        if(!_dictCan.ContainsKey((int)objParam))
        {
            return false;
        }

        return _dictCan[(int)objParam];
    }

    #region 系统函数

    /// <summary>
    /// Creates an entry for a hero not seen at the last rebuild, then checks only that hero. The OR
    /// is then rebuilt from all entries so that a hero turning false can clear the overall state.
    /// </summary>
    private void _event_HeroEquipmentNetworkEvent(int heroId, System.Collections.Generic.List<int> ids)
    {
        if(!_dictCan.ContainsKey(heroId))
        {
            _dictCan.Add(heroId, false);
        }

        _dictCan[heroId] = CheckHeroCanShowRedPoint(heroId);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    private void _event_OnGetAllHeroEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    /// <summary>
    /// Performs the same single-hero refresh as the equipment handler; a newly summoned hero gets
    /// its first entry here.
    /// </summary>
    private void _event_HeroSummonNetworkEvent(int heroId)
    {
        if (!_dictCan.ContainsKey(heroId))
        {
            _dictCan.Add(heroId, false);
        }

        _dictCan[heroId] = CheckHeroCanShowRedPoint(heroId);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// Only this hero is checked again after a rank-up; every other entry keeps its value.
    /// </summary>
    private void _event_HeroRankUpNetworkEvent(int heroId)
    {
        if (!_dictCan.ContainsKey(heroId))
        {
            _dictCan.Add(heroId, false);
        }

        _dictCan[heroId] = CheckHeroCanShowRedPoint(heroId);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// A level change checks only this hero, in the same way as the other network handlers.
    /// </summary>
    private void _event_HeroLevelUpNetworkEvent(int heroId)
    {
        if (!_dictCan.ContainsKey(heroId))
        {
            _dictCan.Add(heroId, false);
        }

        _dictCan[heroId] = CheckHeroCanShowRedPoint(heroId);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    private void _event_OnChangeItemCountEvent(int nItemId)
    {
        // Only items whose config itemType is 1 trigger a full rebuild; all others are ignored.
        // nItemId must be a key of ItemConfig.dic, or the lookup throws.
        if(ItemConfig.dic[nItemId].itemType == 1)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }

    #endregion

    /// <summary>
    /// 重新生成总的结果表数值
    /// </summary>
    private void ReGenerateOrValue()
    {
        // Recomputes the overall flag from every entry, so a single hero turning false can clear
        // it.
        _bOrValue = false;

        foreach (var each in _dictCan)
        {
            _bOrValue |= each.Value;
        }
    }
}

/// <summary>
/// 英雄可获得或升星检测逻辑
/// </summary>
public class RedPointCheckLogic_HeroCanGainOrStarUp : BaseRedPointCheckLogic
{
    /**不同英雄检测结果*/
    private System.Collections.Generic.Dictionary<int, bool> _dicCheck
        = new System.Collections.Generic.Dictionary<int, bool>();
    /**成员变量*/
    //最终检测结果,其中有一个英雄可优化则为真
    private bool _bOrValue = false;
    /**英雄碎片对应的英雄id*/
    private System.Collections.Generic.Dictionary<int, int> _dicPieceItemId =
        new System.Collections.Generic.Dictionary<int, int>();

    public RedPointCheckLogic_HeroCanGainOrStarUp()
    {
    }

    /// <summary>
    /// Three sources refresh the result: the full hero list, piece item changes and hero summoning.
    /// UnInit removes the same three handlers.
    /// </summary>
    public override void Init()
    {
        base.Init();

        //竞技之路的所有英雄的数据到达的时候
        CommonFrameManager.Instance()._event.On_GetAllHero_Event += _event_OnGetAllHeroEvent;
        //棋盘物品数量发生改变的时候
        TreasureInfo.Instance()._event.Add_Item_Event += _event_AddItemEvent;
        //英雄通信
        HeroInfo.Instance()._event.Hero_Summon_Network_Event += _event_HeroSummonNetworkEvent;
    }

    public override void UnInit()
    {
        base.UnInit();

        CommonFrameManager.Instance()._event.On_GetAllHero_Event -= _event_OnGetAllHeroEvent;
        TreasureInfo.Instance()._event.Add_Item_Event -= _event_AddItemEvent;
        HeroInfo.Instance()._event.Hero_Summon_Network_Event -= _event_HeroSummonNetworkEvent;
    }

    /// <summary>
    /// Resets _bOrValue and rebuilds it by ORing each hero's result. _dicCheck is not cleared; each
    /// hero in Hero.dic overwrites its own entry.
    /// </summary>
    public override void GenerateCheck()
    {
        base.GenerateCheck();

        //清理数据
        _bOrValue = false;

        //遍历所有英雄生成每个英雄是否可获取或升星值
        foreach(var each in Hero.dic)
        {
            GenerateInline_SingleHero(each.Key);
        }
    }

    //@***每次当物品数量改变的时候必须调用的方法
    private void GenerateInline_SingleHero(int nHeroId)
    {
        // _NO adds nothing to an OR, so these updates can raise _bOrValue but never lower it.
        // Lowering it is left to ReGenerateOrValue.
        bool _NO = false;
        bool _YES = true;

        //当前是否已拥有的标识
        bool bOwn = false;
        //当前是否可获取或可升星标识
        bool bCanGainOrStarUp = false;
        //解锁或升星的需要物品个数
        int nNeed = 0;
        //英雄在物品表里的id
        int nItemId = Hero.dic[nHeroId].PieceItemID;

        // Records which hero this piece item belongs to, so _event_AddItemEvent can map an item
        // change back to a single hero.
        _dicPieceItemId[nItemId] = nHeroId;

        //查看英雄升星条件
        nNeed = 0;

        // A hero present in heroProperDic counts as owned and needs the pieces for its next star.
        // Any other hero needs the unlock piece count.
        bOwn = HeroInfo.Instance().heroProperDic.ContainsKey(nHeroId);

        if (bOwn)//已拥有，瓶颈在升星
        {
            //获取英雄星级
            int nStar = HeroInfo.Instance().heroProperDic[nHeroId].star;

            //已经满星，不可升级
            if (nStar >= 5)
            {
                // A hero at star 5 or above is never flagged, whatever its piece count.
                _dicCheck[nHeroId] = false;
                _bOrValue |= _NO;

                return;
            }

            //不满星，可升星
            nNeed = Hero.dic[nHeroId].ItemNum[nStar];
        }
        else//未解锁，瓶颈在解锁
        {
            nNeed = HeroInfo.Instance().GetUnLockNeedPieceCount(nHeroId);
        }

        //查看拥有的碎片情况
        if (TreasureInfo.Instance().soulStoneDic.ContainsKey(nItemId))//已拥有碎片
        {
            //获取碎片数量
            int nPieceCount = TreasureInfo.Instance().soulStoneDic[nItemId];

            //碎片是否足够
            if (nPieceCount >= nNeed)
            {
                // Example: an owned hero at star 2 whose ItemNum[2] is 30 is flagged with 30
                // pieces but not with 29.
                bCanGainOrStarUp = true;
                _dicCheck[nHeroId] = true;
                _bOrValue |= _YES;
            }
            else
            {
                bCanGainOrStarUp = false;
                _dicCheck[nHeroId] = false;
                _bOrValue |= _NO;
            }
        }
        else//无碎片
        {
            // A hero whose piece item is absent from soulStoneDic is never flagged, even when the
            // needed count is 0.
            _dicCheck[nHeroId] = false;
            _bOrValue |= _NO;
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.HeroCanGainOrStarUp, _bOrValue, null);
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        // Null or 0 returns the overall result. Any other value is unboxed as a hero id, and a
        // hero that has never been checked returns false.
        if(objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }
        
        if (!_dicCheck.ContainsKey((int)objParam))
        {
            return false;
        }

        return _dicCheck[(int)objParam];
    }

    /// <summary>
    /// 重新生成总的结果表数值
    /// </summary>
    private void ReGenerateOrValue()
    {
        // Rebuilt from every stored entry because a hero can turn from true to false, and the OR
        // updates in GenerateInline_SingleHero cannot undo that.
        _bOrValue = false;

        foreach (var each in _dicCheck)
        {
            _bOrValue |= each.Value;
        }
    }

    #region 系统函数

    /// <summary>
    /// Ignores items not recorded as a hero piece by an earlier check, so nothing reacts here
    /// before the first GenerateCheck fills _dicPieceItemId.
    /// </summary>
    private void _event_AddItemEvent(int nItemId)
    {
        if (!_dicPieceItemId.ContainsKey(nItemId))
        {
            return;
        }

        GenerateInline_SingleHero(_dicPieceItemId[nItemId]);
        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// nHeroId must be a key of Hero.dic, because GenerateInline_SingleHero indexes it directly.
    /// </summary>
    private void _event_HeroSummonNetworkEvent(int nHeroId)
    {
        GenerateInline_SingleHero(nHeroId);
        ReGenerateOrValue();
        SendCheckEvent();
    }

    private void _event_OnGetAllHeroEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }
    #endregion
}

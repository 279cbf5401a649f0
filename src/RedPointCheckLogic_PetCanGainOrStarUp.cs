/// <summary>
/// 宠物可获得或可升星检测逻辑
/// </summary>
public class RedPointCheckLogic_PetCanGainOrStarUp : BaseRedPointCheckLogic
{
    /**不同宠物检测结果*/
    private System.Collections.Generic.Dictionary<int, bool> _dicCheck
        = new System.Collections.Generic.Dictionary<int, bool>();
    /**成员变量*/
    //最终检测结果,其中有一个宠物可优化则为真
    private bool _bOrValue = false;
    /**宠物碎片对应的宠物id*/
    private System.Collections.Generic.Dictionary<int, int> _dicPieceItemId =
        new System.Collections.Generic.Dictionary<int, int>();

    public RedPointCheckLogic_PetCanGainOrStarUp()
    {
    }

    /// <summary>
    /// Refreshes on piece item changes, on the pet list arriving and on star-up or activation
    /// results. UnInit removes the same four handlers.
    /// </summary>
    public override void Init()
    {
        base.Init();

        //棋盘物品数量发生改变的时候
        TreasureInfo.Instance()._event.Add_Item_Event += _event_AddItemEvent;
        //宠物界面数据初始化完成后
        PetInfo.Instance()._event.Pet_GainList_Event += _event_PetGainListEvent;
        //宠物升星网络通信
        PetInfo.Instance()._event.Pet_Star_Change_Event += _event_PetStarChangeEvent;
        //宠物激活网络返回
        PetInfo.Instance()._event.Pet_Actived_Event += _event_PetActivedEvent;
    }

    public override void UnInit()
    {
        base.UnInit();

        TreasureInfo.Instance()._event.Add_Item_Event -= _event_AddItemEvent;
        PetInfo.Instance()._event.Pet_GainList_Event -= _event_PetGainListEvent;
        PetInfo.Instance()._event.Pet_Star_Change_Event -= _event_PetStarChangeEvent;
        PetInfo.Instance()._event.Pet_Actived_Event -= _event_PetActivedEvent;
    }

    /// <summary>
    /// Walks every configured pet in PetConfig.dic, owned or not. _dicCheck is not cleared; each
    /// pet overwrites its own entry.
    /// </summary>
    public override void GenerateCheck()
    {
        base.GenerateCheck();

        //清理数据
        _bOrValue = false;

        //遍历所有宠物生成每个宠物是否可获取或升星值
        foreach (var each in PetConfig.dic)
        {
            GenerateInline_SinglePet(each.Key);
        }
    }

    //@***每次当物品数量改变的时候必须调用的方法
    private void GenerateInline_SinglePet(int nPetId)
    {
        // _NO adds nothing to an OR, so these updates can raise _bOrValue but never lower it.
        // Lowering it is left to ReGenerateOrValue.
        bool _NO = false;
        bool _YES = true;

        //当前是否可获取或可升星标识
        bool bCanGainOrStarUp = false;
        //解锁或升星的需要物品个数
        int nNeed = 0;
        //宠物碎片在物品表里的id
        int nItemId = PetConfig.dic[nPetId].petPieceItemID;

        //活动碎片对应的宠物id
        _dicPieceItemId[nItemId] = nPetId;
        //查看宠物升星条件
        nNeed = 0;

        // A pet present in petInfoDic counts as unlocked and needs the pieces for its next star.
        // Any other pet needs the activation piece count.
        if (PetInfo.Instance().petInfoDic.ContainsKey(nPetId))//已解锁，瓶颈在升星
        {
            //获取宠物星级
            int nStar = PetInfo.Instance().petInfoDic[nPetId].petStar;

            //已经满星，不可升级
            if (nStar >= 5)
            {
                // A pet at star 5 or above is never flagged.
                _dicCheck[nPetId] = false;
                _bOrValue |= _NO;

                return;
            }

            //不满星，可升星
            nNeed = PetConfig.dic[nPetId].petStarItemNum[nStar];
        }
        else//未解锁，瓶颈在解锁
        {
            nNeed = PetInfo.Instance().GetActivePieceCount(nPetId);
        }

        //查看宠物碎片情况
        int nPieceCount = TreasureInfo.Instance().GetItemCount(nItemId);

        // Example: an unlocked pet at star 1 whose petStarItemNum[1] is 20 is flagged with 20
        // pieces but not with 19. The held count comes from GetItemCount.
        if (nPieceCount >= nNeed)
        {
            bCanGainOrStarUp = true;
            _dicCheck[nPetId] = true;
            _bOrValue |= _YES;
        }
        else
        {
            bCanGainOrStarUp = false;
            _dicCheck[nPetId] = false;
            _bOrValue |= _NO;
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.PetCanGainOrStarUp, _bOrValue, null);
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        // Null or 0 gives the overall flag. Otherwise the boxed int is a pet id, and a pet without
        // an entry gives false.
        if (objParam == null || (int)objParam == 0)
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
        // Rebuilt from every entry so that a pet turning false can clear the overall flag.
        _bOrValue = false;

        foreach (var each in _dicCheck)
        {
            _bOrValue |= each.Value;
        }
    }

    #region 系统函数

    /// <summary>
    /// Ignores items not recorded as a pet piece by an earlier check. The map is filled during
    /// GenerateCheck or a single-pet update.
    /// </summary>
    private void _event_AddItemEvent(int nItemId)
    {
        //为宠物相关物品时
        if (!_dicPieceItemId.ContainsKey(nItemId))
        {
            return;
        }

        GenerateInline_SinglePet(_dicPieceItemId[nItemId]);
        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// The arrival of the pet list triggers a full rebuild over all configured pets.
    /// </summary>
    private void _event_PetGainListEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    /// <summary>
    /// nPetId must be a key of PetConfig.dic, because the single-pet update indexes it directly.
    /// </summary>
    private void _event_PetStarChangeEvent(int nPetId)
    {
        GenerateInline_SinglePet(nPetId);
        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// Only the activated pet is checked again; the overall flag is then rebuilt and sent.
    /// </summary>
    private void _event_PetActivedEvent(int nPetId)
    {
        GenerateInline_SinglePet(nPetId);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    #endregion
}

/// <summary>
/// 物品可合成类型检测逻辑
/// </summary>
public class RedPointCheckLogic_ItemCanCombine : BaseRedPointCheckLogic
{
    /**不同物品检测结果*/
    private System.Collections.Generic.Dictionary<int, bool> _dictCheck =
        new System.Collections.Generic.Dictionary<int, bool>();
    /**成员变量*/
    private bool _bOrValue = false;

    public RedPointCheckLogic_ItemCanCombine()
    {
    }

    /// <summary>
    /// Refreshes on the full item list, on item count changes and on item-use results. UnInit
    /// removes the same handlers.
    /// </summary>
    public override void Init()
    {
        base.Init();

        //当获取到所有物品的时候
        CommonFrameManager.Instance()._event.On_GetAllItemInfo_Event += _eventOnGetAllItemInfoEvent;
        //当物品数量发生改变的时候
        TreasureInfo.Instance()._event.Add_Item_Event += _event_AddItemEvent;
        //玩家使用物品网络通信
        TreasureInfo.Instance()._event.Player_Use_Item_Network_Event += _event_PlayerUseItemNetworkEvent;
    }

    public override void UnInit()
    {
        base.UnInit();

        CommonFrameManager.Instance()._event.On_GetAllItemInfo_Event -= _eventOnGetAllItemInfoEvent;
        TreasureInfo.Instance()._event.Add_Item_Event -= _event_AddItemEvent;
        TreasureInfo.Instance()._event.Player_Use_Item_Network_Event -= _event_PlayerUseItemNetworkEvent;
    }

    /// <summary>
    /// Clearing first removes results for items no longer held, which the single-item update never
    /// deletes.
    /// </summary>
    public override void GenerateCheck()
    {
        base.GenerateCheck();

        //清理数据
        _bOrValue = false;
        _dictCheck.Clear();

        //遍历所有物品生成每个物品是否可合成
        foreach(var each in TreasureInfo.Instance().consumeDic)
        {
            // Only items still in consumeDic get an entry, so the total built here matches
            // ReGenerateOrValue.
            GenerateInline_SingleItem(each.Key, each.Value);
        }
    }

    //@***每次当物品数量改变的时候必须调用的方法
    private void GenerateInline_SingleItem(int nItemId, int nItemCount)
    {
        bool _NO = false;
        bool _YES = true;

        // nItemId must exist in ItemConfig.dic. An item of any itemType other than 6 gets no
        // entry, so CheckParam reports false for it.
        ItemConfig config = ItemConfig.dic[nItemId];

        //类型不符的直接返回
        if(config.itemType != 6)
        {
            return;
        }

        //物品可使用的次数
        int nCanUseCount = 0;

        int nActionId = ItemConfig.dic[nItemId].itemActionId;
        // The actionParam2 of the item's action is the count that the held amount is compared
        // against.
        nCanUseCount = ActionConfig.dic[nActionId].actionParam2;

        // Example: with actionParam2 at 5, holding 4 stores false and holding 5 or more stores
        // true.
        if(nCanUseCount > nItemCount)
        {
            _dictCheck[nItemId] = false;
            _bOrValue |= _NO;
        }
        else
        {
            _dictCheck[nItemId] = true;
            _bOrValue |= _YES;
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.ItemCanCombine, _bOrValue, null);
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        // Null or 0 gives the overall result. Any other boxed int is an item id, and an item
        // without an entry gives false.
        if (objParam == null || (int)objParam == 0)
        {
            return _bOrValue;
        }

        if (!_dictCheck.ContainsKey((int)objParam))
        {
            return false;
        }

        return _dictCheck[(int)objParam];
    }

    /// <summary>
    /// 重新生成总的结果表数值
    /// </summary>
    private void ReGenerateOrValue()
    {
        // Rebuilt from all entries because a single-item update can only OR true into the flag; it
        // could not clear the flag when an item drops below its count.
        _bOrValue = false;

        foreach (var each in _dictCheck)
        {
            _bOrValue |= each.Value;
        }
    }

    #region 系统函数
    private void _eventOnGetAllItemInfoEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    /// <summary>
    /// The event carries only the id, so the current count is read from TreasureInfo before that
    /// one item is checked again.
    /// </summary>
    private void _event_AddItemEvent(int nItemId)
    {
        int nItemCount = TreasureInfo.Instance().GetItemCount(nItemId);
        GenerateInline_SingleItem(nItemId, nItemCount);

        ReGenerateOrValue();
        SendCheckEvent();
    }

    /// <summary>
    /// Using an item rebuilds everything, which also drops the entries of items no longer in
    /// consumeDic.
    /// </summary>
    private void _event_PlayerUseItemNetworkEvent(int nItemId)
    {
        GenerateCheck();
        SendCheckEvent();
    }

    #endregion
}

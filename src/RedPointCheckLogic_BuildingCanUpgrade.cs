/*
 * Computes whether the storage building or the resource-producer building can level up, and
 * publishes the result as a red-dot state. The shared base subscribes to the full item-list load,
 * item add and player-level change events, and each subclass adds its own building's level event.
 * Every handler runs GenerateCheck before SendCheckEvent, so the published value matches the
 * latest query. Base Init calls the virtual GenerateCheck before any subscription, so the subclass
 * query runs once at start.
 */
using ProtoBuf;
using sysaria;

public class RedPointCheckLogic_BuildingCanUpgrade_Base : BaseRedPointCheckLogic
{
    /// <summary>
    /// Holds the last computed upgrade result. Only subclass GenerateCheck writes it, and
    /// CheckParam returns it unchanged.
    /// </summary>
    protected bool _bCheckState = false;

    public RedPointCheckLogic_BuildingCanUpgrade_Base()
    {
    }

    public override void Init()
    {
        base.Init();

        CommonFrameManager.Instance()._event.On_GetAllItemInfo_Event += _event_OnGetAllItemInfo;
        TreasureInfo.Instance()._event.Add_Item_Event += _event_OnAddItem;
        PlayerInfo.Instance().Player_Level_Change_Event += _event_OnPlayerLevelChange;
    }

    public override void UnInit()
    {
        base.UnInit();

        CommonFrameManager.Instance()._event.On_GetAllItemInfo_Event -= _event_OnGetAllItemInfo;
        TreasureInfo.Instance()._event.Add_Item_Event -= _event_OnAddItem;
        PlayerInfo.Instance().Player_Level_Change_Event -= _event_OnPlayerLevelChange;
    }

    /// <summary>
    /// Returns the cached state without recomputing, so it is only as fresh as the last event
    /// handled.
    /// </summary>
    public override bool CheckParam(object objParam = null)
    {
        return _bCheckState;
    }


    private void _event_OnAddItem(int nItemId)
    {
        // Item IDs above the count of BankItemID values are skipped. For example, with 5 enum
        // values an item with ID 6 triggers no recheck, while ID 5 does.
        if (nItemId > ((int)ToolsUseful.GetEnumLength(typeof(BankItemID))))
            return;

        GenerateCheck();
        SendCheckEvent();
    }

    private void _event_OnPlayerLevelChange()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    private void _event_OnGetAllItemInfo()
    {
        GenerateCheck();
        SendCheckEvent();
    }
}


public class RedPointCheckLogic_BuildingCanUpgrade_Storage : RedPointCheckLogic_BuildingCanUpgrade_Base
{
    public RedPointCheckLogic_BuildingCanUpgrade_Storage()
    {
    }

    public override void Init()
    {
        base.Init();

        // Subscribes on top of the base events so that a storage level change also refreshes the
        // dot; UnInit must remove the same handler.
        Building_StorageMgr.Instance._event._eventChangedLev += _event__eventChangedLev;

    }

    public override void UnInit()
    {
        base.UnInit();
        Building_StorageMgr.Instance._event._eventChangedLev -= _event__eventChangedLev;

    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();

        // A CanLevelUp result of 0 counts as able to upgrade; any other return value clears the
        // flag.
        if (Building_StorageMgr.Instance.CanLevelUp() == 0)
        {
            _bCheckState = true;
        }
        else
        {
            _bCheckState = false;
        }

    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        //向checkmanager 发送Checklogic的红点事件
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.BuildingCanUpgrade_Storage, _bCheckState);
    }

    /// <summary>
    /// The new level is ignored; the handler queries the manager again instead.
    /// </summary>
    private void _event__eventChangedLev(int nCurLv)
    {
        GenerateCheck();
        SendCheckEvent();
    }
}


public class RedPointCheckLogic_BuildingCanUpgrade_ResCreator : RedPointCheckLogic_BuildingCanUpgrade_Base
{
    public RedPointCheckLogic_BuildingCanUpgrade_ResCreator()
    {
    }

    public override void Init()
    {
        base.Init();

        Building_ResCreatorMgr.Instance._event._eventLevUp += _event__eventLevUp;
    }

    public override void UnInit()
    {
        base.UnInit();

        Building_ResCreatorMgr.Instance._event._eventLevUp -= _event__eventLevUp;

    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();
        _bCheckState = false;

        if (Building_ResCreatorMgr.Instance.CanLevelUp() == 0)
        {
            _bCheckState = true;
        }
        else
        {
            _bCheckState = false;
        }

    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        //向checkmanager 发送Checklogic的红点事件
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.BuildingCanUpgrade_ResCreator, _bCheckState);
    }

    private void _event__eventLevUp(int nCurLv)
    {
        GenerateCheck();
        SendCheckEvent();
    }
}

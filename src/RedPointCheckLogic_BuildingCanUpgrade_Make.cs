/// <summary>
/// 生产建筑可以升级
/// </summary>
public class RedPointCheckLogic_BuildingCanUpgrade_Make : RedPointCheckLogic_BuildingCanUpgrade_Base
{
    public RedPointCheckLogic_BuildingCanUpgrade_Make()
    {

    }

    /// <summary>
    /// Subscribes to the level-change event of MakeItemBuildingManager so that each level change
    /// recomputes and broadcasts the state. UnInit must remove this same handler.
    /// </summary>
    public override void Init()
    {
        base.Init();

        MakeItemBuildingManager.Instance()._event.On_Level_Changed += _eventOnLevelChanged;
    }

    public override void UnInit()
    {
        base.UnInit();

        MakeItemBuildingManager.Instance()._event.On_Level_Changed -= _eventOnLevelChanged;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();

        _bCheckState = false;

        // A return value of 0 from CanLevelUp is the only case that lights the red point. Any
        // other value leaves the state false.
        if (MakeItemBuildingManager.Instance().CanLevelUp() == 0)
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

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.BuildingCanUpgrade_Make, _bCheckState, null);
    }

    #region 系统函数

    /// <summary>
    /// The state is recomputed before sending, so the event carries the new value.
    /// </summary>
    private void _eventOnLevelChanged()
    {
        GenerateCheck();
        SendCheckEvent();
    }

    #endregion
}

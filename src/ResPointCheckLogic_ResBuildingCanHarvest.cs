/// <summary>
/// 资源建筑可收获
/// </summary>
public class ResPointCheckLogic_ResBuildingCanHarvest : BaseRedPointCheckLogic
{
    /**成员变量*/
    private bool _bCheckState = false;

    public ResPointCheckLogic_ResBuildingCanHarvest()
    {
    }

    /// <summary>
    /// The state is refreshed when the main frame loads and cleared on the wind-up event of
    /// Building_ResCreatorMgr.
    /// </summary>
    public override void Init()
    {
        base.Init();

        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;

        Building_ResCreatorMgr.Instance._event._eventWindUp += _event__eventWindUp;
    }

    public override void UnInit()
    {
        base.UnInit();

        Building_ResCreatorMgr.Instance._event._eventWindUp -= _event__eventWindUp;

        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
    }

    /// <summary>
    /// GenerateCheck sends the event itself, so every caller of it notifies listeners.
    /// </summary>
    public override void GenerateCheck()
    {
        base.GenerateCheck();

        _bCheckState = false;

        // The state is true exactly when IsCreateCold returns true.
        if (Building_ResCreatorMgr.Instance.IsCreateCold())
        {
            _bCheckState = true;
        }
        else
        {
            _bCheckState = false;
        }

        SendCheckEvent();
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.ResBuildingCanHarvest, _bCheckState, null);
    }

    #region 系统函数

    /// <summary>
    /// The parameter is ignored, and the single state is returned for any input.
    /// </summary>
    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);

        return _bCheckState;
    }

    private void _event__eventResetResMap()
    {
        _bCheckState = false;
        SendCheckEvent();
    }

    /// <summary>
    /// Clears the state without querying the manager, so it stays false until the next
    /// GenerateCheck recomputes it.
    /// </summary>
    private void _event__eventWindUp()
    {
        _bCheckState = false;
        SendCheckEvent();
    }

    private void _event__eventLoaded(ID_FRAME frame)
    {
        // When any other frame loads, nothing happens.
        if (frame == ID_FRAME.ID_MAINFRAME)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }

    #endregion
}

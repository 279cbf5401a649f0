/// <summary>
/// 记时建筑可以升级；
/// </summary>
public class RedPointCheckLogic_BuildingCanUpgrade_Time : RedPointCheckLogic_BuildingCanUpgrade_Base
{
    /// <summary>
    /// Holds each building type's result from the last GenerateCheck; CheckParam reads it when
    /// asked about one type.
    /// </summary>
    private System.Collections.Generic.Dictionary<BuildingUpgradeType, bool> _dictCheck =
        new System.Collections.Generic.Dictionary<BuildingUpgradeType, bool>();

    public RedPointCheckLogic_BuildingCanUpgrade_Time()
    {

    }

    public override void Init()
    {
        base.Init();

        Building_Upgrade.Instance._event._eventOnUpgrade += _event__eventOnUpgrade;
    }

    public override void UnInit()
    {
        base.UnInit();

        Building_Upgrade.Instance._event._eventOnUpgrade -= _event__eventOnUpgrade;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();

        _bCheckState = false;

        // For each building type, the callback stores whether CanLevelUp returned 0 and ORs that
        // into _bCheckState. One upgradable type is enough to make the overall state true.
        ToolsUseful.TravelProcessEnum<BuildingUpgradeType>((eType) =>
            {
                bool bCanLevelUp = (Building_Upgrade.Instance.CanLevelUp(eType) == 0);
                _bCheckState = _bCheckState | bCanLevelUp;
                _dictCheck[eType] = bCanLevelUp;
            });
    }

    public override bool CheckParam(object objParam = null)
    {
        // A null or 0 parameter asks for the overall state. Any other value must be a boxed int
        // that names a BuildingUpgradeType.
        if(objParam == null || (int)objParam == 0)
        {
            return _bCheckState;
        }

        // Throws KeyNotFoundException if the type has no entry yet, for example before
        // GenerateCheck has run.
        return _dictCheck[(BuildingUpgradeType)(int)objParam];
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();

        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.BuildingCanUpgrade_Time, _bCheckState, null);
    }

    #region 系统函数

    /// <summary>
    /// The upgraded type and level are ignored, and every type is checked again.
    /// </summary>
    private void _event__eventOnUpgrade(BuildingUpgradeType eType, int nCurLev)
    {
        GenerateCheck();
        SendCheckEvent();
    }

    #endregion
}

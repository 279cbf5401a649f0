/*
 * A scene singleton that owns one check-logic object per RedPointCheckType and relays their state
 * changes to listeners. Awake stores the instance and creates the logic objects. Start initialises
 * only NewMail, CompleteTask and BeAttackedInArena, and the remaining logics wait until Init is
 * called, which then sets IsInit. Logics push changes through _event.RedPointStateChangedEvent,
 * and UI code subscribes to _eventRedPointStateChanged or pulls state with
 * GetCheckLogic(type).CheckParam. OnDestroy releases every logic and empties the registry.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedPointCheckManager : MonoBehaviour
{
    #region event
    /// <summary>
    /// Shared relay: every logic raises through it, and every badge listener subscribes to it.
    /// </summary>
    public class RedPointCheckManagerEvent
    {
        public delegate void RedPointStateChanged(RedPointCheckType eType, bool bState, object objParam = null);
        public event RedPointStateChanged _eventRedPointStateChanged = null;

        public void RedPointStateChangedEvent(RedPointCheckType eType, bool bState, object objParam = null)
        {
            // Needed because raising an event with no subscribers would throw
            // NullReferenceException.
            if (_eventRedPointStateChanged != null)
            {
                _eventRedPointStateChanged(eType, bState, objParam);
            }
        }
    }
    #endregion

    #region field
    /// <summary>
    /// Null until Awake runs. If several instances exist, the last one to wake replaces it.
    /// </summary>
    private static RedPointCheckManager _Instance;
    public static RedPointCheckManager Instance
    {
        get
        {
            return _Instance;
        }
    }
    private bool _bIsInit;
    public RedPointCheckManagerEvent _event = new RedPointCheckManagerEvent();
    /// <summary>
    /// Holds one logic per type, keyed by RedPointCheckType.
    /// </summary>
    private Dictionary<RedPointCheckType, BaseRedPointCheckLogic> _dictChecKLogics = new Dictionary<RedPointCheckType, BaseRedPointCheckLogic>();
    #endregion

    #region system function
    void Awake()
    {
        _Instance = this;
        RegisterLogic();
    }

    void Start()
    {
        InitServerNtf();
    }

    void OnDestroy()
    {
        UnInit();
    }
    #endregion

    #region property
    public bool IsInit
    {
        get
        {
            return _bIsInit;
        }
    }
    #endregion

    #region tool method
    private void RegisterLogic()
    {
        // Dictionary.Add throws on a duplicate key, so clearing keeps a second call from failing.
        _dictChecKLogics.Clear();
        _dictChecKLogics.Add(RedPointCheckType.NewMail, new RedPointCheckLogic_NewMail());
        _dictChecKLogics.Add(RedPointCheckType.CompleteTask, new RedPointCheckLogic_CompleteTask());
        _dictChecKLogics.Add(RedPointCheckType.BeAttackedInArena, new RedPointCheckLogic_BeAttackedInArena());
        _dictChecKLogics.Add(RedPointCheckType.BuildingCanUpgrade_Storage, new RedPointCheckLogic_BuildingCanUpgrade_Storage());
        _dictChecKLogics.Add(RedPointCheckType.BuildingCanUpgrade_ResCreator, new RedPointCheckLogic_BuildingCanUpgrade_ResCreator());
        _dictChecKLogics.Add(RedPointCheckType.BuildingCanUpgrade_Make, new RedPointCheckLogic_BuildingCanUpgrade_Make());
        _dictChecKLogics.Add(RedPointCheckType.BuildingCanUpgrade_Time, new RedPointCheckLogic_BuildingCanUpgrade_Time());
        _dictChecKLogics.Add(RedPointCheckType.ResBuildingCanHarvest, new ResPointCheckLogic_ResBuildingCanHarvest());
        _dictChecKLogics.Add(RedPointCheckType.HeroRankUp, new RedPointCheckLogic_HeroRankUp());
        _dictChecKLogics.Add(RedPointCheckType.PetRankUp, new RedPointCheckLogic_PetRankUp());
        _dictChecKLogics.Add(RedPointCheckType.WidgetCanEquiped, new RedPointCheckLogic_WidgetCanEquiped());
        _dictChecKLogics.Add(RedPointCheckType.WeaponCanEquiped, new RedPointCheckLogic_WeaponCanEquiped());
        _dictChecKLogics.Add(RedPointCheckType.HeroCanGainOrStarUp, new RedPointCheckLogic_HeroCanGainOrStarUp());
        _dictChecKLogics.Add(RedPointCheckType.PetCanGainOrStarUp, new RedPointCheckLogic_PetCanGainOrStarUp());
        _dictChecKLogics.Add(RedPointCheckType.ItemCanCombine, new RedPointCheckLogic_ItemCanCombine());
        _dictChecKLogics.Add(RedPointCheckType.RandomShopRefresh, new RedPointCheckLogic_RandomShopRefresh());
        _dictChecKLogics.Add(RedPointCheckType.ChatNewNtf, new RedPointCheckLogic_ChatNewNtf());
        _dictChecKLogics.Add(RedPointCheckType.LotteryFree, new RedPointCheckLogic_LotteryFree());
    }

    /// <summary>
    /// These three must already be registered, or the indexer throws KeyNotFoundException.
    /// </summary>
    public void InitServerNtf()
    {
        _dictChecKLogics[RedPointCheckType.NewMail].Init();
        _dictChecKLogics[RedPointCheckType.CompleteTask].Init();
        _dictChecKLogics[RedPointCheckType.BeAttackedInArena].Init();
    }

    public void Init()
    {
        ToolsUseful.TravelProcessEnum<RedPointCheckType>((eType) =>
        {
            // Types without a logic are skipped. The three types already started in InitServerNtf
            // are also skipped so their handlers are not subscribed twice, which would run each
            // update twice.
            if (!_dictChecKLogics.ContainsKey(eType)
                || eType == RedPointCheckType.NewMail
                || eType == RedPointCheckType.CompleteTask
                || eType == RedPointCheckType.BeAttackedInArena)
            {
                return;
            }
            _dictChecKLogics[eType].Init();
        });
        _bIsInit = true;
    }

    public void UnInit()
    {
        // Unlike Init, this releases every registered logic, including the three started in Start.
        ToolsUseful.TravelProcessEnum<RedPointCheckType>((eType) =>
        {
            if (!_dictChecKLogics.ContainsKey(eType))
            {
                return;
            }
            _dictChecKLogics[eType].UnInit();
        });
        // After this, GetCheckLogic returns null for every type.
        _dictChecKLogics.Clear();
    }

    /// <summary>
    /// Returns null for an unregistered type or after UnInit, so callers must check before calling
    /// CheckParam.
    /// </summary>
    public BaseRedPointCheckLogic GetCheckLogic(RedPointCheckType eType)
    {
        if (_dictChecKLogics.ContainsKey(eType))
        {
            return _dictChecKLogics[eType];
        }
        return null;
    }
    #endregion
}

/*
 * Computes widget badges in two parts. A global flag says whether WidgetInfo has any equippable
 * widget, and per-hero entries mark heroes whose widgetUniID is 0. The flag is applied only when
 * state is read: SendCheckEvent sends flag AND entry for each hero, and CheckParam returns false
 * for everything while the flag is off. A widget add rebuilds only while the flag is false, and a
 * delete only while it is true. Equip and hero-list events always rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedPointCheckLogic_WidgetCanEquiped : BaseRedPointCheckLogic
{
    #region field
    /// <summary>
    /// Gate for every answer. It is set only by GenerateCheck.
    /// </summary>
    private bool _bExistWidget;
    private bool _bOrValue = false;
    private Dictionary<int, bool> _dictCheck = new Dictionary<int, bool>();
    #endregion

    #region override method
    public override void Init()
    {
        base.Init();
        CommonFrameManager.Instance()._event.On_GetAllHero_Event += _event_OnGetAllHeroEvent;
        WidgetInfo.Instance()._event.Add_Widget_Event += _event_AddWidgetEvent;
        WidgetInfo.Instance()._event.Delete_Widget_Event += _event_DeleteWidgetEvent;
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet += _eventWidgetEquipNetworkEvent;
    }

    public override void UnInit()
    {
        base.UnInit();
        CommonFrameManager.Instance()._event.On_GetAllHero_Event -= _event_OnGetAllHeroEvent;
        WidgetInfo.Instance()._event.Add_Widget_Event -= _event_AddWidgetEvent;
        WidgetInfo.Instance()._event.Delete_Widget_Event -= _event_DeleteWidgetEvent;
        WidgetInfo.Instance()._event.Widget_Equip_Network_Evnet -= _eventWidgetEquipNetworkEvent;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();
        _dictCheck.Clear();
        _bOrValue = false;
        // The entries built below ignore this flag and record only empty slots.
        _bExistWidget = WidgetInfo.Instance().CheckExistCanEquiped();
        if(!_bExistWidget)
        {
            _bOrValue = false;
        }
        foreach (var each in HeroInfo.Instance().heroProperDic)
        {
            if(each.Value.widgetUniID == 0)
            {
                _dictCheck.Add(each.Key, true);
                _bOrValue = _bOrValue || true;
            }
            else
            {
                _dictCheck.Add(each.Key, false);
                _bOrValue = _bOrValue || false;
            }
        }
    }

    /// <summary>
    /// Broadcasts one event per hero, keyed by hero id, with the state CheckParam gives for it.
    /// </summary>
    public override void SendCheckEvent()
    {
        base.SendCheckEvent();
        foreach (var each in _dictCheck)
        {
            RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.WidgetCanEquiped, _bExistWidget && each.Value, each.Key);
        }
    }

    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);
        // Checked before the parameter is cast, so with no widget any parameter, even a non-int,
        // returns false.
        if(!_bExistWidget)
        {
            return false;
        }
        if (objParam == null || (int)objParam == 0)
        {
            // True when any hero has an empty widget slot. The gate above has already passed.
            return _bOrValue;
        }
        if (!_dictCheck.ContainsKey((int)objParam))
        {
            return false;
        }
        return _dictCheck[(int)objParam];
    }

    void ReGenerateOrValue()
    {
        _bOrValue = false;
        foreach (var each in _dictCheck)
        {
            _bOrValue = _bOrValue || each.Value;
        }
    }
    #endregion

    #region event
    /// <summary>
    /// When the flag is already true, an added widget causes no rebuild.
    /// </summary>
    void _event_AddWidgetEvent()
    {
        if (!_bExistWidget)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }

    /// <summary>
    /// When the flag is already false, a deletion causes no rebuild.
    /// </summary>
    void _event_DeleteWidgetEvent()
    {
        if (_bExistWidget)
        {
            GenerateCheck();
            SendCheckEvent();
        }
    }

    /// <summary>
    /// Rebuilds and broadcasts every hero, not just nHeroId.
    /// </summary>
    void _eventWidgetEquipNetworkEvent(int nHeroId)
    {
        GenerateCheck();
        SendCheckEvent();
    }

    private void _event_OnGetAllHeroEvent()
    {
        GenerateCheck();
        SendCheckEvent();
    }
    #endregion
}

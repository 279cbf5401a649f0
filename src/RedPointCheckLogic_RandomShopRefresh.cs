/*
 * Tracks, for each shop in ShopConfig, its next refresh slot in shopRandomTime and the day that
 * slot falls on. It lights a single aggregate badge once the current time has passed any tracked
 * slot. Slots are chosen at Init and again when the random shop frame opens while the badge is
 * lit, which moves the slots forward and so clears the badge. Loading the main frame only
 * re-evaluates the badge against the slots it already holds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RedPointCheckLogic_RandomShopRefresh : BaseRedPointCheckLogic
{
    #region field
    private bool _bOrValue = false;
    private Dictionary<int, int> _dictShopTimeIndex = new Dictionary<int, int>();
    /// <summary>
    /// Uses the same keys as _dictShopTimeIndex, and GenerateCheck reads both together. A shop
    /// missing from one would throw there.
    /// </summary>
    private Dictionary<int, DateTime> _dictShopTimeDay = new Dictionary<int, DateTime>();
    #endregion

    #region override method
    public override void Init()
    {
        base.Init();
        GenerateNextRefreshTimeIndex();
        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;
    }

    public override void UnInit()
    {
        base.UnInit();
        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
    }

    public override void GenerateCheck()
    {
        base.GenerateCheck();
        _bOrValue = false;
        foreach (var each in _dictShopTimeIndex)
        {
            // shopRandomTime holds hours after local midnight, so 12 lights the badge from 12:00
            // on the day the tracked slot belongs to.
            if (DateTime.Now >= _dictShopTimeDay[each.Key].AddHours(ShopConfig.dic[each.Key].shopRandomTime[each.Value]))
            {
                _bOrValue = _bOrValue || true;
            }
            else
            {
                _bOrValue = _bOrValue || false;
            }
        }
    }

    public override void SendCheckEvent()
    {
        base.SendCheckEvent();
        RedPointCheckManager.Instance._event.RedPointStateChangedEvent(RedPointCheckType.RandomShopRefresh, _bOrValue);
    }

    /// <summary>
    /// The parameter is ignored, and the answer is always the aggregate over all shops.
    /// </summary>
    public override bool CheckParam(object objParam = null)
    {
        base.CheckParam(objParam);
        return _bOrValue;
    }
    #endregion

    #region tool method
    /// <summary>
    /// For hours {9, 21} at 10:00, slot 9 is past and slot 21 is still ahead, so the result is
    /// index 1 today. At 22:00 no slot is ahead, so on the last index the result is index 0
    /// tomorrow. A shop with an empty array gets no entry and is skipped by GenerateCheck.
    /// </summary>
    void GenerateNextRefreshTimeIndex()
    {
        foreach (var each in ShopConfig.dic)
        {
            for (int i = 0; i < ShopConfig.dic[each.Key].shopRandomTime.Length; ++i)
            {
                if (DateTime.Now < DateTime.Today.AddHours(ShopConfig.dic[each.Key].shopRandomTime[i]))
                {
                    _dictShopTimeIndex[each.Key] = i;
                    _dictShopTimeDay[each.Key] = DateTime.Today;
                    break;
                }
                else if(i == ShopConfig.dic[each.Key].shopRandomTime.Length - 1)
                {
                    _dictShopTimeIndex[each.Key] = 0;
                    _dictShopTimeDay[each.Key] = DateTime.Today.AddDays(1);
                }
            }
        }
    }
    #endregion

    #region event
    private void _event__eventLoaded(ID_FRAME idFrame)
    {
        // Slots only move forward when the badge is lit, so opening the shop before a refresh
        // keeps the pending slot.
        if (idFrame == ID_FRAME.ID_FRAMERANDOMSHOP && _bOrValue)
        {
            GenerateNextRefreshTimeIndex();
            GenerateCheck();
            SendCheckEvent();
        }
        else if(idFrame == ID_FRAME.ID_MAINFRAME)
        {
            GenerateCheck();
            SendCheckEvent();
        }

    }
    #endregion
}

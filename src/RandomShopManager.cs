/*
 * Keeps a client-side cache of the random shop, namely the current shop id, the refresh count per
 * shop and the items keyed by grid serial number, and exchanges it with the server through three
 * request flows: fetch info, buy an item and refresh manually. Each flow has three steps. A public
 * Req_ method stores its arguments in shared fields. A connection callback then sends the request,
 * either at once while the heartbeat runs or after a reconnect. Last, a response handler
 * deserializes the protobuf reply, updates the cache and raises an event on the nested
 * RandomShopManagerEvent, which views subscribe to through the public _event field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sysaria;

public class RandomShopManager
{
    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static RandomShopManager _Instance;
    private int _nCurShopId;

    /// <summary>
    /// Arguments of the pending request, written by the Req_ methods and read only when the
    /// connection callback sends it; a second Req_ call before that callback runs replaces them.
    /// </summary>
    private int _nSendId;
    private int _nSendId2;

    /// <summary>
    /// Refresh counts keyed by shop id, written from info and manual-refresh responses.
    /// </summary>
    private Dictionary<int, int> _dictRefreshTimes = new Dictionary<int, int>();
    /// <summary>
    /// Items of the current shop keyed by grid serial number: rebuilt wholesale by info and
    /// manual-refresh responses, patched one grid at a time by purchases.
    /// </summary>
    private Dictionary<int, rand_shop_view_info_item> _dictShopItems = new Dictionary<int, rand_shop_view_info_item>();

    public RandomShopManagerEvent _event = new RandomShopManagerEvent();
    #region DATAS

    public static RandomShopManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new RandomShopManager();
            }
            return _Instance;
        }
    }

    public int CurShopId
    {
        get { return _nCurShopId; }
    }

    public void SetRefreshTimes(int nShopId, int nTimes)
    {
        _dictRefreshTimes[nShopId] = nTimes;
    }
    /// <summary>
    /// A shop with no recorded count reads as 0 rather than throwing.
    /// </summary>
    public int GetRefreshTimes(int nShopId)
    {
        if (!_dictRefreshTimes.ContainsKey(nShopId))
        {
            return 0;
        }
        return _dictRefreshTimes[nShopId];
    }

    /// <summary>
    /// Returns the one dictionary instance that responses clear and refill, so a reference kept by
    /// a view shows the latest contents.
    /// </summary>
    public Dictionary<int, rand_shop_view_info_item> shopItems
    {
        get { return _dictShopItems; }
    }

    /// <summary>
    /// Returns null for an unknown grid instead of letting the indexer throw.
    /// </summary>
    public rand_shop_view_info_item GetItemByGridSn(int nGridSn)
    {
        if (!_dictShopItems.ContainsKey(nGridSn))
        {
            return null;
        }
        return _dictShopItems[nGridSn];
    }
    #endregion

    #region PLAYER OPERATOR
    /// <summary>
    /// A running heartbeat is taken as a live connection, so the request goes out at once;
    /// otherwise the same callback runs after a reconnect attempt with its success flag.
    /// </summary>
    public void Req_GetShopInfo(int nShopId)
    {
        _nSendId = nShopId;
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            OnConnected_OnGetShopInfo(true);
        }
        else
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_OnGetShopInfo);
        }
    }
    /// <summary>
    /// Runs either directly or as the reconnect callback; removing itself from Connect2Server_Event
    /// keeps a later connection event from sending this request again.
    /// </summary>
    private void OnConnected_OnGetShopInfo(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnGetShopInfo;

        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // Removing before adding leaves exactly one registration, even if the request is made
            // twice before a reply arrives.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetRandomShopInfo -= OnGetShopInfo;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetRandomShopInfo += OnGetShopInfo;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The request carries _nSendId as it is at this moment, not as it was when
            // Req_GetShopInfo was called.
            ClientProvider.ClientAssistant.Instance().Req_RandomShopGetInfo((uint)PlayerInfo.Instance().playerId, _nSendId);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！");
        }
    }
    private void OnGetShopInfo(bool isSuccess, byte[] _buffer)
    {
        // Unsubscribing first means each registration handles one reply; the wait circle is hidden
        // even when the call failed.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGetRandomShopInfo -= OnGetShopInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        MemoryStream stream = new MemoryStream(_buffer);
        player_view_rand_shopinfo_resp resp = Serializer.Deserialize<player_view_rand_shopinfo_resp>(stream);

        // The shop id in the reply, not the one requested, becomes the current shop.
        _nCurShopId = (int)resp.shopid;
        SetRefreshTimes((int)resp.shopid, (int)resp.refreshtimes);
        // Clearing first drops grids missing from the new list; Dictionary.Add throws if one reply
        // repeats a gridsn.
        _dictShopItems.Clear();
        for (int i = 0; i < resp.shopitemvect.Count; i++)
        {
            _dictShopItems.Add((int)(resp.shopitemvect[i]).gridsn, resp.shopitemvect[i]);
        }


        // Raised only after the cache is updated, so listeners read the new data.
        _event.OnGetRandomShopInfoEvent(_nCurShopId);
    }
    #endregion

    #region PLAYER OPERATOR_2
    /// <summary>
    /// nItemGridSn names the slot being bought and must match a key of shopItems for the local item
    /// to be updated.
    /// </summary>
    public void Req_BuyItem(int nShopId, int nItemGridSn)
    {
        _nSendId = nShopId;
        _nSendId2 = nItemGridSn;
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            OnConnected_OnBuyItem(true);
        }
        else
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_OnBuyItem);
        }
    }
    private void OnConnected_OnBuyItem(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnBuyItem;

        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyRandomShopItem -= OnBuyItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyRandomShopItem += OnBuyItem;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_RandomShopBuyItem((uint)PlayerInfo.Instance().playerId, _nSendId, _nSendId2);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！");
        }
    }
    private void OnBuyItem(bool isSuccess, byte[] _buffer)
    {
        // Same teardown as the info reply: one reply per registration, and the wait circle is
        // hidden before the result is checked.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyRandomShopItem -= OnBuyItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        MemoryStream stream = new MemoryStream(_buffer);
        player_buy_rand_shop_item_resp resp = Serializer.Deserialize<player_buy_rand_shop_item_resp>(stream);

        // A ret of 0 means success; any other value is passed to ShowNetMessage as a code, and the
        // cache is left untouched.
        if (resp.ret == 0)
        {
            _nCurShopId = (int)resp.shopid;

            int nTmpKey = (int)resp.gridsn;
            // Only the type of an existing grid is changed; if the grid is not cached, the item is
            // skipped but the costs and gains below are still applied.
            if (_dictShopItems.ContainsKey(nTmpKey))
            {
                _dictShopItems[nTmpKey].type = resp.type;
            }

            // resvect holds the cost, which is removed from TreasureInfo; addvect holds the
            // purchase, which is added to it.
            for (int i = 0; i < resp.resvect.Count; i++)
            {
                TreasureInfo.Instance().ConsumeItem((int)resp.resvect[i].itemid, (int)resp.resvect[i].itemnum);
            }
            for (int i = 0; i < resp.addvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int)resp.addvect[i].itemid, (int)resp.addvect[i].itemnum);
            }

            // Passes the grid serial number so a view can redraw a single slot.
            _event.OnBuyRandomShopItemEvent(_nCurShopId, (int)resp.gridsn);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret);
        }
    }
    #endregion

    #region PLAYER OPERATOR_3
    /// <summary>
    /// Stores only the shop id; the server's reply decides the new items and refresh count.
    /// </summary>
    public void Req_RefreshShopManual(int nShopId)
    {
        _nSendId = nShopId;
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            OnConnected_OnRefreshShopManual(true);
        }
        else
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_OnRefreshShopManual);
        }
    }
    private void OnConnected_OnRefreshShopManual(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_OnRefreshShopManual;

        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_OnRefreshRandomShopManual -= OnRefreshShopManual;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnRefreshRandomShopManual += OnRefreshShopManual;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_RandomShopRefreshManual((uint)PlayerInfo.Instance().playerId, _nSendId);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！");
        }
    }
    private void OnRefreshShopManual(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnRefreshRandomShopManual -= OnRefreshShopManual;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        MemoryStream stream = new MemoryStream(_buffer);
        player_manual_refresh_rand_shop_item_resp resp = Serializer.Deserialize<player_manual_refresh_rand_shop_item_resp>(stream);

        // On success the reply is applied like an info reply, plus the refresh cost is consumed;
        // this reply's resvect uses resid and count, not itemid and itemnum.
        if (resp.ret == 0)
        {
            _nCurShopId = (int)resp.shopid;
            SetRefreshTimes((int)resp.shopid, (int)resp.refreshtimes);
            _dictShopItems.Clear();
            for (int i = 0; i < resp.shopitemvect.Count; i++)
            {
                _dictShopItems.Add((int)(resp.shopitemvect[i]).gridsn, resp.shopitemvect[i]);
            }

            for (int i = 0; i < resp.resvect.Count; i++)
			{
                TreasureInfo.Instance().ConsumeItem((int)resp.resvect[i].resid, (int)resp.resvect[i].count);
            }

            _event.OnRefreshShopManualEvent(_nCurShopId);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret);
        }
    }
    #endregion

    #region EVENT
    /// <summary>
    /// Every raiser checks its event for null, so raising one with no subscribers does nothing.
    /// </summary>
    public class RandomShopManagerEvent
    {
        public delegate void OnGetRandomShopInfo(int nShopId);
        public event OnGetRandomShopInfo _eventOnGetRandomShopInfo;

        public void OnGetRandomShopInfoEvent(int nShopId)
        {
            if (_eventOnGetRandomShopInfo != null)
            {
                _eventOnGetRandomShopInfo(nShopId);
            }
        }

        /// <summary>
        /// nItemIndex carries the grid serial number of the bought item.
        /// </summary>
        public delegate void OnBuyRandomShopItem(int nShopId, int nItemIndex);
        public event OnBuyRandomShopItem _eventOnBuyRandomShopItem;

        public void OnBuyRandomShopItemEvent(int nShopId, int nItemIndex)
        {
            if (_eventOnBuyRandomShopItem != null)
            {
                _eventOnBuyRandomShopItem(nShopId, nItemIndex);
            }
        }

        public delegate void OnRefreshShopManual(int nShopId);
        public event OnRefreshShopManual _eventOnRefreshShopManual;

        public void OnRefreshShopManualEvent(int nShopId)
        {
            if (_eventOnRefreshShopManual != null)
            {
                _eventOnRefreshShopManual(nShopId);
            }
        }
    }
    #endregion
}

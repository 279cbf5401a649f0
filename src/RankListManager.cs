/*
 * Fetches leaderboard pages and single-player detail views from the server and caches the current
 * page. Callers set RankId and CurPageIndex, then call Req_GainRankList. Each request runs
 * directly while the heartbeat runs, or after a reconnect; it registers a response handler, sends
 * the protobuf request and shows a wait circle. The handler deserializes the reply, stores the
 * entries, page numbers and the player's own value and rank, and raises an event on the nested
 * RankListManagerEvent. Detail replies are not cached, only passed to subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sysaria;

public class RankListManager
{
    private static RankListManager _Instance;
    private int _nRankId;

    /// <summary>
    /// Entries of the current page; replaced as a whole by each successful reply.
    /// </summary>
    private List<player_billboard_item_data> _lstDatas = new List<player_billboard_item_data>();
    /// <summary>
    /// Page numbers start at 1, as the default and the offset in TestData show.
    /// </summary>
    private int _nCurPageIndex = 1;
    /// <summary>
    /// Holds at most 20 after a server reply, because of the Mathf.Min cap there.
    /// </summary>
    private int _nTotalPage = 10;

    private int _nSelfValue = 0;
    private int _nSelfRank = 0;

    public RankListManagerEvent _event = new RankListManagerEvent();

    #region DATAS

    public static RankListManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new RankListManager();
            }
            return _Instance;
        }
    }

    public List<player_billboard_item_data> lstDatas
    {
        get { return _lstDatas; }
    }
    public int CurPageIndex
    {
        get { return _nCurPageIndex; }
        set { _nCurPageIndex = value; }
    }
    public int TotalPage
    {
        get { return _nTotalPage; }
        set { _nTotalPage = value; }
    }
    public int RankId
    {
        get { return _nRankId; }
        set { _nRankId = value; }
    }
    public int SelfValue
    {
        get { return _nSelfValue; }
        set { _nSelfValue = value; }
    }
    public int SelfRank
    {
        get { return _nSelfRank; }
        set { _nSelfRank = value; }
    }
    #endregion

    #region PLAYER OPERATOR

    /// <summary>
    /// Takes no arguments: the page and board sent are whatever CurPageIndex and RankId hold when
    /// the connection callback runs.
    /// </summary>
    public void Req_GainRankList()
    {
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            OnConnect2Server_GainRankList(true);
        }
        else
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GainRankList);
        }
    }
    /// <summary>
    /// Viewed player id and detail type of the pending detail request, stored as ints until the
    /// connection callback sends them.
    /// </summary>
    public int _nTmpId;
    public int _nTmpId2;
    private void OnConnect2Server_GainRankList(bool isSuccess)
    {
        if (isSuccess)
        {
            // Removing before adding leaves one registration even if the list is requested twice
            // before a reply.
            PublicHolder.Instance.NetWorkCallBack.Callback_RankList_Gain_Event -= OnGainRankList;
            PublicHolder.Instance.NetWorkCallBack.Callback_RankList_Gain_Event += OnGainRankList;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().ReqRankList((uint)PlayerInfo.Instance().playerId, (uint)_nCurPageIndex, (uint)_nRankId);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！");
        }
    }
    private void OnGainRankList(bool isSuccess, byte[] buffer)
    {
        // Unsubscribes so each registration handles a single reply; the wait circle is hidden
        // before success is checked.
        PublicHolder.Instance.NetWorkCallBack.Callback_RankList_Gain_Event -= OnGainRankList;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        MemoryStream stream = new MemoryStream(buffer);
        player_view_billboard_resp resp = Serializer.Deserialize<player_view_billboard_resp>(stream);
        // The list object from the reply becomes the cache, replacing the previous list.
        _lstDatas = resp.boardvect;
        // The page count is capped at 20: a reply of 35 gives 20, and a reply of 7 gives 7.
        _nTotalPage = Mathf.Min((int)resp.totalpage, 20);
        // Page and board type come from the reply, so a view redrawn from these fields matches the
        // data it got.
        _nCurPageIndex = (int)resp.page;
        _nRankId = (int)resp.boardtype;

        _nSelfValue = (int)resp.selfvalue;
        _nSelfRank = (int)resp.selfboardsn;

        _event.OnGainRankListEvent();
    }
    #endregion

    #region PLAYER OPERATOR_W

    public void Req_GainRankPlayerDetail(int nViewPlayerId, view_detailinfo_type eType)
    {
         _nTmpId = nViewPlayerId;
         // The enum is stored as an int and cast back to view_detailinfo_type when sent.
         _nTmpId2 = (int)eType;
        if (PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            OnConnect2Server_GainRankPlayerDetail(true);
        }
        else
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GainRankPlayerDetail);
        }
    }
    private void OnConnect2Server_GainRankPlayerDetail(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_GainPlayerDetailInfo_Event -= OnGainRankPlayerDetail;
            PublicHolder.Instance.NetWorkCallBack.Callback_GainPlayerDetailInfo_Event += OnGainRankPlayerDetail;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().ReqRankDetailInfo((uint)_nTmpId, (view_detailinfo_type)_nTmpId2);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！");
        }
    }
    private void OnGainRankPlayerDetail(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_GainPlayerDetailInfo_Event -= OnGainRankPlayerDetail;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        MemoryStream stream = new MemoryStream(buffer);
        player_view_detailinfo_resp resp = Serializer.Deserialize<player_view_detailinfo_resp>(stream);

        // The whole reply is handed to listeners; nothing from it is stored here.
        _event.OnGainViewPlayerDetailInfoEvent(resp);
    }
    #endregion

    /// <summary>
    /// Fills the current page with five generated entries. boardsn continues from the page, so page
    /// 3 gives 11 through 15. Random.Range with ints excludes the upper bound, so headframe is 1 to
    /// 4, headimg 1 to 5, level 12 to 98 and value 1235 to 3455.
    /// </summary>
    public void TestData()
    {
        _lstDatas.Clear();
        for (int i = 0; i < 5; ++i)
        {
            player_billboard_item_data tmp = new player_billboard_item_data();
            tmp.boardsn = (uint)((i + 1) + ((_nCurPageIndex - 1) * 5));
            tmp.headframe = (uint)UnityEngine.Random.Range(1, 5);
            tmp.headimg = (uint)UnityEngine.Random.Range(1, 6);
            tmp.level = (uint)UnityEngine.Random.Range(12, 99);
            tmp.nick = "hehe" + tmp.boardsn;
            tmp.value = (uint)UnityEngine.Random.Range(1235, 3456);
            _lstDatas.Add(tmp);
        }

        _nSelfValue = 8745;
        _nSelfRank = 999;
        _nTotalPage = 10;
    }

    #region EVENT
    public class RankListManagerEvent
    {
        public delegate void OnGainRankList();
        public event OnGainRankList _eventOnGainRankList;

        /// <summary>
        /// Raises nothing when no one has subscribed.
        /// </summary>
        public void OnGainRankListEvent()
        {
            if (_eventOnGainRankList != null)
            {
                _eventOnGainRankList();
            }
        }

        public delegate void OnGainViewPlayerDetailInfo(player_view_detailinfo_resp info);
        public event OnGainViewPlayerDetailInfo _eventOngainViewPlayerDetailInfo;

        public void OnGainViewPlayerDetailInfoEvent(player_view_detailinfo_resp info)
        {
            if (_eventOngainViewPlayerDetailInfo != null)
            {
                _eventOngainViewPlayerDetailInfo(info);
            }
        }
    }
    #endregion
}

/*
 * Keeps the client's copy of each lottery pool, sends the two lottery requests and applies their
 * answers. The pool data is the server's free-draw count, cooldown and draw count, plus the local
 * time the data arrived. Each request first checks for a live heartbeat and reconnects if there is
 * none, then continues in an OnConnect2Server_ method. That method subscribes a one-shot handler
 * and sends the request. The handler deserializes the protobuf reply, updates _dict and inventory,
 * then raises the matching _event callback. The Instance getter drops cached pools whenever
 * PublicHolder's NetWorkCallBack object changes.
 */
using UnityEngine;
using System.Collections.Generic;
using sysaria;
using ProtoBuf;
using System.IO;

/// <summary>
/// Pairs a pool's server record with the local moment it was stored, so the cooldown can be counted
/// down without asking the server again.
/// </summary>
public class LotteryItem
{
    public player_init_lottery_view_item _baseData;
    /// <summary>
    /// CheckCanUseFree subtracts the seconds elapsed since this moment from _baseData.cdtime;
    /// OnLotteryBuyReq resets it whenever a new cdtime arrives.
    /// </summary>
    public System.DateTime _startTime;

    public LotteryItem(player_init_lottery_view_item baseData)
    {
        _baseData = baseData;
        _startTime = System.DateTime.Now;
    }
}

public class LotteryManager
{
    private static LotteryManager _Instance;
    /// <summary>
    /// Compared by reference with the current NetWorkCallBack on every Instance access; a different
    /// object wipes _dict and clears _bFirstReq.
    /// </summary>
    private static NetWorkCallBack _cachedFor;
    public static LotteryManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new LotteryManager();
            }
            // the new NetWorkCallBack of a switch of account: the last account's draws are asked for again
            if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != _cachedFor)
            {
                _cachedFor = PublicHolder.Instance.NetWorkCallBack;
                _Instance._dict.Clear();
                // With this false, CheckCanUseFree reports no free draw until a new init response
                // arrives.
                _Instance._bFirstReq = false;
            }

            return _Instance;
        }
    }

    /// <summary>
    /// UI code subscribes to these events to hear when init data or a draw result has been applied.
    /// </summary>
    public class LotteryManagerEvent
    {
        public delegate void OnInitLottery();
        public event OnInitLottery _eventOnInitLottery;

        public delegate void OnLotteryBuyReq(player_lottery_buy_resp info);
        public event OnLotteryBuyReq _eventOnLotteryBuyReq;

        public void OnInitLotteryReqEvent()
        {
            if (_eventOnInitLottery != null)
            {
                _eventOnInitLottery();
            }
        }

        public void OnLotteryBuyReqEvent(player_lottery_buy_resp info)
        {
            if (_eventOnLotteryBuyReq != null)
            {
                _eventOnLotteryBuyReq(info);
            }
        }
    }

    public LotteryManagerEvent _event = new LotteryManagerEvent();

    /// <summary>
    /// Set only by an init response; until then CheckCanUseFree returns false whatever _dict holds.
    /// </summary>
    public bool _bFirstReq = false;

    Dictionary<int, LotteryItem> _dict = new Dictionary<int, LotteryItem>();
    /// <summary>
    /// _nSendTmp1 (lottery id) and _nSendTmp2 (times) carry the draw arguments across the possibly
    /// asynchronous reconnect; a second Req_LotteryBuyReq before sending overwrites them.
    /// </summary>
    int _nSendTmp1 = 0;
    int _nSendTmp2 = 0;

    /// <summary>
    /// Snapshots of hero and pet ids owned just before the latest draw, filled by
    /// SaveCurHeroAndPet; both are empty before any draw.
    /// </summary>
    List<int> _lstBeforeLotteryHeroId = new List<int>();
    List<int> _lstBeforeLotteryPetId = new List<int>();

    /// <summary>
    /// True when the hero id was already owned when the last draw was requested, so a hero missing
    /// from this list was gained after it.
    /// </summary>
    public bool CheckInBeforeHeroList(int nHeroID)
    {
        if (_lstBeforeLotteryHeroId.Contains(nHeroID))
            return true;

        return false;
    }

    public bool CheckInBeforePetList(int nPetId)
    {
        if (_lstBeforeLotteryPetId.Contains(nPetId))
            return true;

        return false;
    }

    /// <summary>
    /// Replaces every entry with the server list and stamps each with the current time; a repeated
    /// lotteryid in the list makes Dictionary.Add throw.
    /// </summary>
    public void ReSetLotteryItems(List<player_init_lottery_view_item> lstItems)
    {
        _dict.Clear();

        for (int i = 0; i < lstItems.Count; i++)
        {
            _dict.Add((int)lstItems[i].lotteryid, new LotteryItem(lstItems[i]));
        }
    }

    /// <summary>
    /// Pools that LotteryConfig knows but the server sent nothing for get a zeroed record here: no
    /// cooldown and no free draws used. Ids absent from both return null.
    /// </summary>
    public LotteryItem GetItem(int nLotteryId)
    {
        if (!_dict.ContainsKey(nLotteryId))
        {
            //如果该活动池有配置数据，没有就新建
            if (LotteryConfig.dic.ContainsKey(nLotteryId))
            {
                player_init_lottery_view_item baseData = new player_init_lottery_view_item();
                baseData.cdtime = 0;
                baseData.lotteryid = (uint)nLotteryId;
                baseData.todfrees = 0;
                _dict.Add(nLotteryId, new LotteryItem(baseData));
            }
            else
            {
                return null;
            }
        }

        return _dict[nLotteryId];
    }

    /// <summary>
    /// Needs init data, free draws left and an expired cooldown. Example: LotteryFreeTimes 3,
    /// todfrees 1 leaves 2; cdtime 600 with 250 s elapsed leaves 350, so false; after 600 s, true.
    /// </summary>
    public bool CheckCanUseFree(int nLotteryId)
    {
        if (!_bFirstReq)
            return false;

        LotteryItem pTmp = GetItem(nLotteryId);
        if (pTmp == null)
            return false;

        LotteryConfig pCfg = LotteryConfig.dic[nLotteryId];
        int nTmp = pCfg.LotteryFreeTimes - (int)pTmp._baseData.todfrees;
        if (nTmp <= 0)
            return false;

        // Zero cooldown means a free draw is available right away, with no need to look at the
        // elapsed time.
        if (pTmp._baseData.cdtime <= 0)
            return true;

        if (pTmp._baseData.cdtime - (System.DateTime.Now - pTmp._startTime).TotalSeconds <= 0)
            return true;

        return false;
    }

    /// <summary>
    /// nTimes 1 compares LotteryResourceNum1, any other value compares LotteryResourceNum2, against
    /// the bank amount of LotteryResourceType. Example: Num1 100, bank 120 gives true. Unknown ids
    /// give false.
    /// </summary>
    public bool CheckResourceEnough(int nLotteryId, int nTimes)
    {
        if (!LotteryConfig.dic.ContainsKey(nLotteryId))
            return false;

        LotteryConfig pCfg = LotteryConfig.dic[nLotteryId];
        
        int nNum = 0;
        if (nTimes == 1)
            nNum = pCfg.LotteryResourceNum1;
        else
            nNum = pCfg.LotteryResourceNum2;

        if (BankInfo.Instance().GetReourceValueByID(pCfg.LotteryResourceType) >= nNum)
            return true;

        return false;
    }

    /// <summary>
    /// Copies only the keys of the hero and pet dictionaries, so later inventory changes don't
    /// alter the snapshot.
    /// </summary>
    void SaveCurHeroAndPet()
    {
        _lstBeforeLotteryHeroId.Clear();
        foreach (KeyValuePair<int, DataFormat.HeroProperty> kvp in HeroInfo.Instance().heroProperDic)
        {
            _lstBeforeLotteryHeroId.Add(kvp.Key);
        }

        _lstBeforeLotteryPetId.Clear();
        foreach (KeyValuePair<int, SinglePetInfo> kvp in PetInfo.Instance().petInfoDic)
        {
            _lstBeforeLotteryPetId.Add(kvp.Key);
        }
    }

    /// <summary>
    /// Without a heartbeat the reconnect delegate receives the success flag; with one, the send
    /// step runs at once as if a reconnect had succeeded.
    /// </summary>
    public void Req_InitLotteryReq()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(
                new ClientProvider.ClientAssistant.BOOLDELEGATE(OnConnect2Server_InitLotteryReq));
        }
        else
        {
            OnConnect2Server_InitLotteryReq(true);
        }
    }

    void OnConnect2Server_InitLotteryReq(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnInitLotteryView -= OnInitLotteryReq;
            // Removing before adding keeps exactly one subscription even if the request is
            // repeated before a reply.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnInitLotteryView += OnInitLotteryReq;

            //显示等待图标
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The wait circle shown just above is hidden in OnInitLotteryReq, including when the
            // reply reports failure.
            ClientProvider.ClientAssistant.Instance().Req_InitLotteryReq((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            // A failed reconnect shows a network message for 2 seconds and sends nothing.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    /// <summary>
    /// Unsubscribes first, so the handler runs once per request. On failure, _bFirstReq and _dict
    /// are left as they were.
    /// </summary>
    void OnInitLotteryReq(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnInitLotteryView -= OnInitLotteryReq;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
            return;

        //获取抽奖信息,立马保存下来
        MemoryStream stream = new MemoryStream(buffer);
        _bFirstReq = true;
        player_init_lottery_view_resp pInfo = Serializer.Deserialize<player_init_lottery_view_resp>(stream);
        
        // Replaces all pool data, then tells subscribers the init data is ready.
        ReSetLotteryItems(pInfo.initvect);
        _event.OnInitLotteryReqEvent();
    }

    //nTimes 1:一次；2:十次
    public void Req_LotteryBuyReq(int nLotteryId, int nTimes)
    {
        // The snapshot is taken before sending, so heroes and pets gained from this draw are
        // absent from the before lists.
        SaveCurHeroAndPet();

        _nSendTmp1 = nLotteryId;
        _nSendTmp2 = nTimes;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(
                new ClientProvider.ClientAssistant.BOOLDELEGATE(OnConnect2Server_LotteryBuyReq));
        }
        else
        {
            OnConnect2Server_LotteryBuyReq(true);
        }
    }

    void OnConnect2Server_LotteryBuyReq(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnLotteryBuyReq -= OnLotteryBuyReq;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnLotteryBuyReq += OnLotteryBuyReq;

            //显示等待图标
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_LotteryBuyReq((uint)PlayerInfo.Instance().playerId, (uint)_nSendTmp1, (uint)_nSendTmp2, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    /// <summary>
    /// With ret 0 it applies costs, adds collectvect and packvect items, updates the pool and
    /// raises the event. A nonzero ret is passed to ShowNetMessage as a code.
    /// </summary>
    void OnLotteryBuyReq(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnLotteryBuyReq -= OnLotteryBuyReq;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
            return;

        //获取抽奖信息,立马保存下来
        MemoryStream stream = new MemoryStream(buffer);
        player_lottery_buy_resp pInfo = Serializer.Deserialize<player_lottery_buy_resp>(stream);
        if (pInfo.ret == 0)
        {
            //做数据处理
            for (int i = 0; i < pInfo.costvect.Count; i++)
            {
                TreasureInfo.Instance().ConsumeItem((int)pInfo.costvect[i].itemid, (int)pInfo.costvect[i].itemnum);
            }

            for (int i = 0; i < pInfo.collectvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int)pInfo.collectvect[i].itemid, (int)pInfo.collectvect[i].itemnum);
            }

            for (int i = 0; i < pInfo.packvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int)pInfo.packvect[i].itemid, (int)pInfo.packvect[i].itemnum);
            }

            // GetItem creates a zeroed entry if the pool was not yet cached.
            LotteryItem pTmp = GetItem((int)pInfo.lotteryid);
            pTmp._baseData.cdtime = pInfo.cdtime;
            // The new cdtime counts from now, so the local countdown restarts together with it.
            pTmp._startTime = System.DateTime.Now;
            pTmp._baseData.todfrees = pInfo.freestod;
            pTmp._baseData.lottimes = pInfo.lottimes;

            _event.OnLotteryBuyReqEvent(pInfo);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(pInfo.ret, 2.0f);
        }
    }
}

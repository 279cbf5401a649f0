/*
 * Keeps the client's VIP and recharge state for the player: VIP level, the value stored by
 * SetVipExp, per-feature counters and a map of purchased product records. It lives in a lazily
 * created singleton and computes prices and totals from the VIP, VIPTimes and GameDefine tables.
 * Each server operation runs in three steps. A Req_ method stores its argument, then reconnects or
 * goes straight on. The OnConnect2Server_ method subscribes one response handler, shows the wait
 * circle and sends the request. The response handler unsubscribes, hides the circle, decodes the
 * protobuf reply and, on ret 0, updates this object and other managers before raising an event
 * through the nested VIPManagerEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using sysaria;
using ClientProvider;

public class VIPManager
{
    public static int NUM_BUYGOLD_BATCH_TIMES = 10;         // 钻石批量购买金币的大次数
    private static VIPManager _Instance;
    private int _nVIPLevel;                                 // 初始化需要设置，因为需要先对VIP做一些初始化操作之后，就要先于GameDefine.InitDefine()

    private int _nTimes_DiamondToGold;                      // 钻石兑换金币的次数
    private int _nTimes_PVP;                                // PVP的挑战次数
    /// <summary>
    /// Counters keyed by copy id. SetCopyTimes and OnClearCopyTimes write them; CopyTimes reads
    /// them with a default of 0.
    /// </summary>
    private Dictionary<int, int> _dictTimes_Copy = new Dictionary<int, int>();  // 关卡活动的进入次数Key = CopyId, Value = Times
    private int _nBuyedGemCount;                            // 已经购买的宝石数量

    /// <summary>
    /// Maps a product id to a time value, not a count: the charge log's endtime or the purchase
    /// response's entime. The charge log handler rebuilds it whole, and the purchase handler adds
    /// to it.
    /// </summary>
    private Dictionary<int, int> _dictBuyedItem = new Dictionary<int, int>();   // 已经购买的商品道具 个数只会是1个
    /// <summary>
    /// Bit set indexed by VIP level, sized in the constructor and read by IsVIPGiftBuyed.
    /// </summary>
    private BitContent _bitBuyedVIPGift = new BitContent(); // 是否已经购买了VIP礼包
    private bool _bHasGainFirstChargeAward;                 // 是否已经领取了首充奖励
    private bool _bIsCharged; // 是否已经 充值过了（不需要）



    /// <summary>
    /// Holds the argument of the last Req_BuyGoldByDiamond or Req_ClearCopyTimes call until its
    /// connect callback sends it. Both requests share it, so a second request issued before the
    /// first one's connect callback runs replaces the value that callback sends.
    /// </summary>
    private int _nSendId;                                   // 用于发送请求的消息体
    /// <summary>
    /// Activation code held the same way between Req_ActivationCode and its connect callback.
    /// </summary>
    private string _strequired;
    private NetWorkCallBack _nwcbChargeLog;                 // the callback object the recharge log handler is bound to

    /// <summary>
    /// Public hub that response handlers raise events through; listeners subscribe to its events
    /// via Instance._event.
    /// </summary>
    public VIPManagerEvent _event = new VIPManagerEvent();

    #region  数据成员

    public int VIPLevel
    {
        get { return _nVIPLevel; }
    }

    /// <summary>
    /// Stores the value returned by BuyedGemCount; the purchase handler passes the response's
    /// viptotal here.
    /// </summary>
    public void SetVipExp(int nNumber)
    {
        _nBuyedGemCount = nNumber;
    }

    public int BuyedGemCount
    {
        get { return _nBuyedGemCount; }
    }

    public void SetBuyGoldTimes(int nTimes)
    {
        _nTimes_DiamondToGold = nTimes;
    }

    public int DiamondToGoldTimes
    {
        get { return _nTimes_DiamondToGold; }
    }

    public void SetPvPTimes(int nTimes)
    {
        _nTimes_PVP = nTimes;
    }

    public int PVPTimes
    {
        get
        {
            return _nTimes_PVP;
        }
    }

    /// <summary>
    /// Creates or overwrites the entry for this copy id.
    /// </summary>
    public void SetCopyTimes(int nCopyId, int nTimes)
    {
        _dictTimes_Copy[nCopyId] = nTimes;
    }

    /// <summary>
    /// Returns 0 for a copy id with no entry, so GetPrice treats a copy never reset as having zero
    /// uses.
    /// </summary>
    public int CopyTimes(int nCopyId)
    {
        if (!_dictTimes_Copy.ContainsKey(nCopyId))
        {
            return 0;
        }
        return _dictTimes_Copy[nCopyId];
    }

    public bool HasGainFirstChargeAward
    {
        get { return _bHasGainFirstChargeAward;}
    }

    public void SetHasGainFirstChargeAward(int nHasGain)
    {
        // Any nonzero flag counts as received; for example 2 gives true, and only 0 gives false.
        _bHasGainFirstChargeAward = nHasGain == 0 ? false : true;
    }

    public bool IsCharged
    {
        get { return _bIsCharged; }
    }

    public void SetIsCharged(int nIsCharged)
    {
        // Same nonzero-is-true rule as the first-charge flag.
        _bIsCharged = nIsCharged == 0 ? false : true;
    }

    public void InitVIPGiftData(int nData)
    {
    }

    /// <summary>
    /// 对应等级的VIP礼包是否已购买
    /// </summary>
    public bool IsVIPGiftBuyed(int nLv)
    {
        // Reads the bit for level nLv from the set sized in the constructor.
        return _bitBuyedVIPGift.GetValue(nLv);
    }

    #endregion  数据成员

    #region  析 & 构
    /// <summary>
    /// Sizes the gift bit set to the larger of 32 and the VIP table's row count, so 20 rows give 32
    /// bits and 40 rows give 40. VIP.dic is read here, so it must be loaded before the first access
    /// to Instance.
    /// </summary>
    private VIPManager()
    {
        // VIP一共有多少种礼包，没有litem.dic那边方便
        // 这是激活VIP是否已购买的功能时需要修改的项
        _bitBuyedVIPGift.Init(Mathf.Max(32, VIP.dic.Count));

        Debug.LogWarning("<color=orange>[Warning]</color>---因为VIP暂时不开启，所以这里注释掉，当要开启的时候要打开这里！！！");
    }

    ~VIPManager()
    {
        // The finalizer runs on the GC thread. It also touches PELLALORStoreManager and PublicHolder,
        // which may already be gone by then.
        PELLALORStoreManager.instance._event._eventOnAfterBuySuccess -= _event__eventOnAfterBuySuccess;
        // Removal works with a freshly built delegate because delegates with the same target and
        // method compare equal.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGainChargeLog -= new NetWorkCallBack.CallbackDelegate(NetWorkCallBack_Callback_OnGainChargeLog);
    }
    #endregion

    #region 属性

    /// <summary>
    /// VIPManger的实例
    /// </summary>
    public static VIPManager Instance
    {
        // Creates the single instance on first access, then checks the recharge log binding on
        // every read.
        get
        {
            if (_Instance == null)
            {
                _Instance = new VIPManager();
            }
            // Each return to the login makes a new holder; the recharge log handler follows its callback object.
            NetWorkCallBack nwcb = PublicHolder.Instance != null ? PublicHolder.Instance.NetWorkCallBack : null;
            // The reference comparison with the last bound object means repeated reads against the
            // same holder add the handler only once. A null holder or callback object leaves the
            // binding as it was.
            if (nwcb != null && nwcb != _Instance._nwcbChargeLog)
            {
                _Instance._nwcbChargeLog = nwcb;
                nwcb.Callback_OnGainChargeLog += new NetWorkCallBack.CallbackDelegate(_Instance.NetWorkCallBack_Callback_OnGainChargeLog);
            }
            return _Instance;
        }
    }
    #endregion

    #region VIP的静态信息

    public void Test()
    {
        // Sets the level directly without raising the level-changed event, unlike ResetVIPLevel.
        _nVIPLevel = 1;
    }

    /// <summary>
    /// 改变了VIP等级
    /// </summary>
    /// <param name="nNewLv"></param>
    public void ResetVIPLevel(int nNewLv)
    {
        // The field is set before the event fires, so handlers that read VIPLevel see the new
        // level.
        _nVIPLevel = nNewLv;
        _event.OnVIPLevelChangedEvent(nNewLv);
    }

    /// <summary>
    /// 对应类型的购买，总共有多少次
    /// </summary>
    public int GetTotalTimes(VIPBuyTypes eType)
    {
        // VIPLevel must be a key in VIP.dic; otherwise the indexer throws KeyNotFoundException.
        VIP vip = VIP.dic[VIPLevel];
        switch (eType)
        {
            case VIPBuyTypes.BuyGold:
                return vip.VIPBuyTmies;
            case VIPBuyTypes.ResetCopy:
                return vip.VIPCopyTime1;
            case VIPBuyTypes.ResetHeroCopy:
                return vip.VIPCopyTime2;
            case VIPBuyTypes.ResetPVP:
                return vip.VIPArenaTimes;
            default:
                // Any other purchase type has no allowance and gets 0.
                return 0;
        }
    }

    /// <summary>
    /// 获取下一次的价格
    /// </summary>
    public int GetPrice(VIPBuyTypes eType, int nExtraData = 0)
    {
        // nCheckTime starts as the number of uses already made and becomes the 1-based index of
        // the next purchase, which is then matched against VIPTimes tiers.
        int nCheckTime = 0;
        switch (eType)
        {
            case VIPBuyTypes.BuyGold:                                                                       // 钻石批量购金币  
                // Gold buying skips the shared loop and prices the next purchase through
                // GetPriceOfBuyGold; for example, after 2 purchases it prices the 3rd.
                return GetPriceOfBuyGold(DiamondToGoldTimes + 1);
            case VIPBuyTypes.ResetCopy:                                                                     // 重置副本
                // nExtraData is the copy id for both copy kinds, and both read the same per-copy
                // counter.
                nCheckTime = CopyTimes(nExtraData);
                break;
            case VIPBuyTypes.ResetHeroCopy:                                                                 // 重置精英副本
                nCheckTime = CopyTimes(nExtraData);
                break;
            case VIPBuyTypes.ResetPVP:                                                                      // 重置挑战次数
                nCheckTime = PVPTimes;
                break;
        }
        // 都没有达到，就不需要这么复杂的逻辑啦
        nCheckTime += 1;
        // Takes the first row in dictionary enumeration whose type equals eType and where VIPDown
        // ≤ n ≤ VIPUp, with VIPUp 0 meaning no upper bound. Example with tiers [1,5] price 10 and
        // [6,0] price 20: after 5 resets n is 6, the first tier fails, and the price is 20.
        // Overlapping tiers resolve by enumeration order.
        foreach (KeyValuePair<int, VIPTimes> kV in VIPTimes.dic)
        {
            if (kV.Value.VIPBuyTypes == (int)eType)                                                         // 类型相同
            {
                if (nCheckTime >= kV.Value.VIPDown)                                                         // 比下界限大
                {
                    if (nCheckTime <= kV.Value.VIPUp || kV.Value.VIPUp == 0)                                // 比上界限小
                    {
                        return kV.Value.VIPBuyPrize;
                    }
                }
            }
        }
        // No matching tier gives a price of 0, including types outside the four cases that have no
        // rows.
        return 0;
    }

    // 钻石批量购金币的时候，每次购买什么时候
    public int GetPriceOfBuyGold(int nTimes)
    {
        // Same tier search as GetPrice, but the row type is fixed to the literal 1 instead of a
        // passed-in type.
        foreach (KeyValuePair<int, VIPTimes> kV in VIPTimes.dic)
        {
            if (kV.Value.VIPBuyTypes == 1)                                                         // 类型相同
            {
                if (nTimes >= kV.Value.VIPDown)                                                         // 比下界限大
                {
                    if (nTimes <= kV.Value.VIPUp || kV.Value.VIPUp == 0)                                // 比上界限小
                    {
                        return kV.Value.VIPBuyPrize;
                    }
                }
            }
        }
        return 0;
    }

    // 钻石批量购金币的时候
    public int GenerateBuyGoldCount(int nTimes)
    {
        // Gold = defineNum[0] + playerLevel × defineNum[1] + nTimes × defineNum[2] from GameDefine
        // row 54, each entry truncated to int first. With 1000, 100 and 50, level 10 and nTimes 3:
        // 1000 + 1000 + 150 = 2150. Row 54 must exist with at least three entries.
        return (int)GameDefine.dic[54].defineNum[0] + PlayerInfo.Instance().playerLevel * (int)GameDefine.dic[54].defineNum[1] + nTimes * (int)GameDefine.dic[54].defineNum[2];
    }
    #endregion

    #region 道具购买
    /// <summary>
    /// Handler for the recharge log notification, attached through the Instance getter.
    /// </summary>
    private void NetWorkCallBack_Callback_OnGainChargeLog(bool isSuccess, byte[] buffer)
    {
        if (!isSuccess)
        {
            // On a transport failure the previous map stays as it was.
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_apple_recharge_log_notify_resp info = ProtoBuf.Serializer.Deserialize<player_apple_recharge_log_notify_resp>(m);
        // 全量
        _dictBuyedItem.Clear();
        for (int i = 0; i < info.applerechlogvect.Count; i++)
        {
            // Key is csvrechid and value is endtime, both narrowed to int.
            _dictBuyedItem.Add((int)info.applerechlogvect[i].csvrechid, (int)info.applerechlogvect[i].endtime);
        }
    }

    /// <summary>
    /// 获取商品的购买次数
    /// </summary>
    public int GetBuyedItemTime(int nMoneyId)
    {
        // Returns 0 for a product with no record; otherwise returns the stored time value.
        if (!_dictBuyedItem.ContainsKey(nMoneyId))
        {
            return 0;
        }
        return _dictBuyedItem[nMoneyId];
    }
    #endregion

    #region Req & OnResp 请求 & 响应

    #region 购买金币
    /// <summary>
    /// Stores nTimes for the connect callback. If the heartbeat flag is false, it reconnects and
    /// continues only through the callback; otherwise it calls the callback directly with true.
    /// </summary>
    public void Req_BuyGoldByDiamond(int nTimes)
    {
        _nSendId = nTimes;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_BuyGoldByDiamond);
        }
        else
        {
            OnConnect2Server_BuyGoldByDiamond(true);
        }
    }

    private void OnConnect2Server_BuyGoldByDiamond(bool isSuccess)
    {
        if (isSuccess)                                                                      // 连接成功
        {
            // Remove-then-add keeps exactly one subscription even when the request repeats.
            // Removing a delegate that is not subscribed does nothing.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyGoldByDiamond -= new NetWorkCallBack.CallbackDelegate(OnBuyGoldByDiamond);
            PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyGoldByDiamond += new NetWorkCallBack.CallbackDelegate(OnBuyGoldByDiamond);

            // The wait circle is shown before sending; the response handler hides it.
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // playerId and the count are narrowed to uint, so negative values wrap.
            ClientAssistant.Instance().Req_BuyGoldByDiamond((uint) PlayerInfo.Instance().playerId, (uint) _nSendId, true);
        }
        else
        {
            // On reconnect failure nothing is sent, no handler is added and the circle is not
            // shown.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void OnBuyGoldByDiamond(bool isSuccess, byte[] buffer)
    {
        // Unsubscribes and hides the circle before checking success, so even a failed reply leaves
        // no stale subscription and no visible circle.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnBuyGoldByDiamond -= new NetWorkCallBack.CallbackDelegate(OnBuyGoldByDiamond);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_vip_buy_goldbydiamond_resp info = ProtoBuf.Serializer.Deserialize<player_vip_buy_goldbydiamond_resp>(m);
        //===========按分类集中处理===========start
        if (info.ret == 0)
        {
            // The counter, gold and diamonds are replaced with the server's totals, not adjusted
            // locally.
            _nTimes_DiamondToGold = (int) info.todtimes;
            BankInfo.Instance().ResetGold((int) info.gold);                                      // 重置金币数量
            BankInfo.Instance().ResetDiamond((int) info.diamond);                                // 重置钻石数量
            _event.OnBuyGoldByDiamondEvent(info);
        }
        else
        {
            // A nonzero ret is passed to ShowNetMessage as an error code.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(info.ret, 2f);
        }
    }
    #endregion 购买金币

    #region 激活码
    public void Req_ActivationCode(string activecode)
    {
        // The code waits in _strequired until the connect callback sends it; the flow matches the
        // gold purchase.
        _strequired = activecode;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ActivationCode);
        }
        else
        {
            OnConnect2Server_ActivationCode(true);
        }
    }

    private void OnConnect2Server_ActivationCode(bool isSuccess)
    {
        if (isSuccess)                                                                      // 连接成功
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_ActivationCode -= new NetWorkCallBack.CallbackDelegate(OnActivationCode);
            PublicHolder.Instance.NetWorkCallBack.Callback_ActivationCode += new NetWorkCallBack.CallbackDelegate(OnActivationCode);

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ActivationCode((uint)PlayerInfo.Instance().playerId, _strequired, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    // 激活码传新的数据格式
    private void OnActivationCode(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_ActivationCode -= new NetWorkCallBack.CallbackDelegate(OnActivationCode);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_sh_actcode_exchange_award_resp info = ProtoBuf.Serializer.Deserialize<player_sh_actcode_exchange_award_resp>(m);
        //===========按分类集中处理===========start
        if (info.ret == 0)
        {
            // Each award goes into the inventory and is also queued as a message box entry, one
            // per award. An empty awardvect only raises the event.
            for (int i = 0; i < info.awardvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int) info.awardvect[i].itemid, (int) info.awardvect[i].itemnum);
                MessageBox.instance.PushMessage(MessageBox.GenerateMessageBosContent(info.awardvect[i]));
            }
            _event.OnActivationCodeEvent(info);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(info.ret, 2f);
        }
    }
    #endregion 激活码

    #region 重置副本次数
    /// <summary>
    /// 请求重置副本次数
    /// </summary>
    public void Req_ClearCopyTimes(int nCopyId)
    {
        // The copy id travels to the connect callback through the shared _nSendId.
        _nSendId = nCopyId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ClearCopyTimes);
        }
        else
        {
            OnConnect2Server_ClearCopyTimes(true);
        }
    }

    private void OnConnect2Server_ClearCopyTimes(bool isSuccess)
    {
        if (isSuccess)                                                                      // 连接成功
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnClearCopyTimes -= new NetWorkCallBack.CallbackDelegate(OnClearCopyTimes);
            PublicHolder.Instance.NetWorkCallBack.Callback_OnClearCopyTimes += new NetWorkCallBack.CallbackDelegate(OnClearCopyTimes);

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ClearCopyTimes((uint)PlayerInfo.Instance().playerId, (uint)_nSendId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void OnClearCopyTimes(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnClearCopyTimes -= new NetWorkCallBack.CallbackDelegate(OnClearCopyTimes);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_vip_clear_copy_todtimes_resp info = ProtoBuf.Serializer.Deserialize<player_vip_clear_copy_todtimes_resp>(m);
        //===========按分类集中处理===========start
        if (info.ret == 0)
        {
            // The counter for this copy is replaced with the server's value.
            _dictTimes_Copy[(int) info.copyid] = (int) info.todtimes;
            BankInfo.Instance().AddResource(1, -1 * (int) info.diamondcost);                              // 添加消耗的钻石数量
            // Runs after the counter and diamond updates. copyInfoDic must hold this copy id, or
            // the indexer throws before the event is raised.
            CopyInfo.Instance().copyInfoDic[(int) info.copyid].ResetCurrentTimes(0);                     // 副本次数清空，数量为
            _event.OnClearCopyTimesRespEvent(info);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(info.ret, 2f);
        }
    }
    #endregion 重置副本次数

    #region 重置竞技场挑战次数
    /// <summary>
    /// 请求重置竞技场挑战次数
    /// </summary>
    public void Req_ClearPVPTimes()
    {
        // Takes no argument, so no shared field is written before connecting.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ClearPVPTimes);
        }
        else
        {
            OnConnect2Server_ClearPVPTimes(true);
        }
    }

    private void OnConnect2Server_ClearPVPTimes(bool isSuccess)
    {
        if (isSuccess)                                                                      // 连接成功
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnClearPVPTimes -= new NetWorkCallBack.CallbackDelegate(OnClearPVPTimes);
            PublicHolder.Instance.NetWorkCallBack.Callback_OnClearPVPTimes += new NetWorkCallBack.CallbackDelegate(OnClearPVPTimes);

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().Req_ClearPVPTimes((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void OnClearPVPTimes(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnClearPVPTimes -= new NetWorkCallBack.CallbackDelegate(OnClearPVPTimes);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_vip_clear_arena_challenge_times_resp info = ProtoBuf.Serializer.Deserialize<player_vip_clear_arena_challenge_times_resp>(m);
        //===========按分类集中处理===========start
        if (info.ret == 0)
        {
            // The PVP reset counter is replaced with the server's value.
            _nTimes_PVP = (int) info.todtimes;
            BankInfo.Instance().AddResource(1, -1 * (int) info.diamondcost);                              // 添加消耗的钻石数量
            // The arena's remaining challenge count comes from the response, not from local
            // arithmetic.
            ArenaManager.Instance.CurCanChallengeTime = (int) info.arenatimes;
            _event.OnClearPVPTimesRespEvent();
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(info.ret, 2f);
        }
    }
    #endregion 重置PVP挑战次数

    #region VIP礼包购买
    /// <summary>
    /// 购买VIP礼包
    /// </summary>
    /// <param name="nLv"></param>
    public void Req_BuyVIPGift(int nLv)
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_BuyVIPGift);
        }
        else
        {
            OnConnect2Server_BuyVIPGift(true);
        }
    }

    private void OnConnect2Server_BuyVIPGift(bool isSuccess)
    {
        // 此项不需要开启
    }

    private void OnBuyVIPGift(bool isSuccess, byte[] buffer)
    {
    }

    #endregion VIP礼包购买

    #region 请求首充奖励

    public void Req_RechargeFirstAward()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_RechargeFirstAward);
        }
        else
        {
            OnConnect2Server_RechargeFirstAward(true);
        }
    }

    private void OnConnect2Server_RechargeFirstAward(bool isSuccess)
    {
        if (isSuccess)                                                                      // 连接成功
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnActivityFinishAward -= new NetWorkCallBack.CallbackDelegate(OnRechargeFirstAward);
            PublicHolder.Instance.NetWorkCallBack.Callback_OnActivityFinishAward += new NetWorkCallBack.CallbackDelegate(OnRechargeFirstAward);

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The request is tagged with the recharge activity type and the first-recharge
            // subtype.
            ClientAssistant.Instance().Req_RechargeFirstAward((uint)PlayerInfo.Instance().playerId, player_activity_type.ACTIVITY_TYPE_RECHARGE, player_activity_subtype.ACTIVITY_SUB_TYPE_RECHARGE_FIRST, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
        }
    }

    private void OnRechargeFirstAward(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnActivityFinishAward -= new NetWorkCallBack.CallbackDelegate(OnRechargeFirstAward);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream m = new MemoryStream(buffer);
        player_activity_finish_award_resp info = ProtoBuf.Serializer.Deserialize<player_activity_finish_award_resp>(m);
        //===========按分类集中处理===========start
        if (info.ret == 0 && info.acttype == player_activity_type.ACTIVITY_TYPE_RECHARGE && info.actsubtype == player_activity_subtype.ACTIVITY_SUB_TYPE_RECHARGE_FIRST)
        {
            // 增加物品
            for (int i = 0; i < info.awardvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int) info.awardvect[i].itemid, (int) info.awardvect[i].itemnum);
            }

            // The flag is set through the int setter with 1, after every award item has been
            // added.
            SetHasGainFirstChargeAward(1);
            _event.OnRechargeFirstAwardEvent();
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(info.ret, 2f);
        }
    }
    #endregion 请求首充奖励

    #region 购买商品成功之后的回调
    /// <summary>
    /// Handles a successful recharge. It records the product, syncs the level, replaces the stored
    /// value from viptotal and the diamond total, then raises OnBuyProductSuccess with the product
    /// id.
    /// </summary>
    private void _event__eventOnAfterBuySuccess(player_ios_recharge_resp resp)
    {
        _dictBuyedItem.Add((int) resp.moneyid, (int) resp.entime);                                                 // 增加购买商品记录
        // 检查VIP
        if (resp.vip != VIPLevel)
        {
            ResetVIPLevel((int) resp.vip);
        }
        // 检查元宝数量
        SetVipExp((int) resp.viptotal);                                                 // 充值元宝总数量
        // Resource 1 is set to the absolute total from the response, not incremented.
        BankInfo.Instance().ResetResource(1, (int) resp.diamondtotal);                         // 获取到的元宝数量
        // 触发事件
        _event.OnBuyProductSuccessEvent((int) resp.moneyid);
    } 
    #endregion

    #endregion

    #region event
    /// <summary>
    /// C# events can be raised only inside their declaring class, so VIPManager raises them through
    /// these public trigger methods.
    /// </summary>
    public class VIPManagerEvent
    {
        public event OnVIPLevelChanged _eventOnVIPLevelChanged;                         // VIP等级变化时的Event
        public event OnBuyGoldByDiamond _eventOnBuyGoldByDiamond;                       // 金币已经购买
        public event OnClearCopyTimesResp _eventOnClearCopyTimesResp;                   // 清理副本次数
        public event OnClearPVPTimesResp _eventOnClearPVPTimesResp;                     // 清理PVP次数
        public event OnBuyProductSuccess _eventOnBuyProductSuccess;                     // 购买物品之后
        public event OnBuyVIPGiftSuccess _eventOnBuyVIPGiftSuccess;                     // 购买VIP礼包之后
        public event OnRechargeFirstAward _eventOnRechargeFirstAward;                   // 首充奖励之后
        public event OnActivationCode _eventOnActivationCode;                           // 激活码奖励之后

        #region delegate 方法
        public delegate void OnVIPLevelChanged(int nCurLv);
        public delegate void OnBuyGoldByDiamond(player_vip_buy_goldbydiamond_resp info);
        public delegate void OnClearCopyTimesResp(player_vip_clear_copy_todtimes_resp stAck);
        public delegate void OnClearPVPTimesResp();
        public delegate void OnBuyProductSuccess(int nMoneyId);
        public delegate void OnBuyVIPGiftSuccess(int nBuyedVipLv);
        public delegate void OnRechargeFirstAward();
        public delegate void OnActivationCode(player_sh_actcode_exchange_award_resp stAck);
        #endregion

        #region event Triggers
        /// <summary>
        /// 当VIP等级已经变化之后
        /// </summary>
        /// <param name="nCurLv"></param>
        public void OnVIPLevelChangedEvent(int nCurLv)
        {
            // An event with no subscribers is null, and invoking it would throw, so each trigger
            // checks first.
            if (_eventOnVIPLevelChanged != null)
            {
                _eventOnVIPLevelChanged(nCurLv);
            }
        }

        /// <summary>
        /// 请求的金币已经获取
        /// </summary>
        public void OnBuyGoldByDiamondEvent(player_vip_buy_goldbydiamond_resp info)
        {
            if (_eventOnBuyGoldByDiamond != null)
            {
                _eventOnBuyGoldByDiamond(info);
            }
        }

        /// <summary>
        /// 重置副本次数成功之后，得到的回应
        /// </summary>
        public void OnClearCopyTimesRespEvent(player_vip_clear_copy_todtimes_resp stAck)
        {
            if (_eventOnClearCopyTimesResp != null)
            {
                _eventOnClearCopyTimesResp(stAck);
            }
        }
        /// <summary>
        /// 重置PVP次数成功之后
        /// </summary>
        public void OnClearPVPTimesRespEvent()
        {
            if (_eventOnClearPVPTimesResp != null)
            {
                _eventOnClearPVPTimesResp();
            }
        }

        /// <summary>
        /// 购买物品成功事件
        /// </summary>
        public void OnBuyProductSuccessEvent(int nMoneyId)
        {
            if (_eventOnBuyProductSuccess != null)
            {
                _eventOnBuyProductSuccess(nMoneyId);
            }
        }

        /// <summary>
        /// 购买VIP礼包之后
        /// </summary>
        public void OnBuyVIPGiftSuccessEvent(int nBuyedVipLv)
        {
            if (_eventOnBuyVIPGiftSuccess != null)
            {
                _eventOnBuyVIPGiftSuccess(nBuyedVipLv);
            }
        }

        public void OnRechargeFirstAwardEvent()
        {
            if (_eventOnRechargeFirstAward != null)
            {
                _eventOnRechargeFirstAward();
            }
        }

        public void OnActivationCodeEvent(player_sh_actcode_exchange_award_resp stAck)
        {
            if (_eventOnActivationCode != null)
            {
                _eventOnActivationCode(stAck);
            }
        }
        #endregion event Triggers
    }
    #endregion
}

/*
 * Runs the diamond-to-gold purchase panel. OnActive resets the panel. The top area shows the
 * price, the gold the next purchase yields, the times used against the total, and either the VVIP
 * or the normal button set. Each purchase response from VIPManager refreshes the top and queues
 * every bought entry. The first response slides the top away and then reveals the bottom log.
 * Update adds queued entries to the log one at a time on a 0.2 second interval, newest row first.
 * Disabling the panel clears both the log and the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sysaria;

public class FrameDiamondToGold : IFrame
{
    public Transform _trBottom;
    public Transform _trTop;
    public Transform _trVVIPButtonShow;
    public Transform _trNormalVIPButtonShow;
    public TweenPosition _tweenPosTop;
    public Elem_ResLine _lineDiamod;
    public Elem_ResLine _lineGold;
    public UILabel _lbTimes;
    public Elem_BuyGoldBatchWarning _batchWarning;
    public Elem_BuyGoldLogLine _prefabLog;
    public UIControl_List _lstLog;
    public EventDelegate _edAfterBuyGold;
    /// <summary>
    /// Becomes true as soon as the first slide animation starts. Later responses skip the animation
    /// and go straight to the queue.
    /// </summary>
    private bool _bIsShowLog = false;
    /// <summary>
    /// Countdown until the next log row may be added. After a row is added it resets to
    /// _fAddLogInterval, so three queued entries appear about 0.2 seconds apart.
    /// </summary>
    private float _fCurLeftAddLogInterval = 0.0f;
    private float _fAddLogInterval = 0.2f;
    private Queue<sysaria.player_vip_buygoldbydiamond_item> _queLogItem = new Queue<sysaria.player_vip_buygoldbydiamond_item>();

    #region 生命周期函数
    public override void OnLoad()
    {
        base.OnLoad();
        VIPManager.Instance._event._eventOnBuyGoldByDiamond += _event__eventOnBuyGoldByDiamond;
        VIPManager.Instance._event._eventOnVIPLevelChanged += _event__eventOnVIPLevelChanged;
    }

    protected override void OnActive(bool active)
    {
        base.OnActive(active);
        Init();
    }

    void Update()
    {
        Update_AddLog();
    }

    /// <summary>
    /// Empties the log and drops any entries still waiting, so reopening the panel starts from an
    /// empty log.
    /// </summary>
    void OnDisable()
    {
        _lstLog.ResetContent();
        _queLogItem.Clear();
    }

    void OnDestroy()
    {
        VIPManager.Instance._event._eventOnBuyGoldByDiamond -= _event__eventOnBuyGoldByDiamond;
        VIPManager.Instance._event._eventOnVIPLevelChanged -= _event__eventOnVIPLevelChanged;
    }
    #endregion

    void Init()
    {
        _batchWarning.gameObject.SetActive(false);
        _lstLog.ResetContent();
        _bIsShowLog = false;
        _trTop.localPosition = Vector3.zero;
        _trBottom.gameObject.SetActive(false);
        UpdateTopInfo();
    }

    void UpdateTopInfo()
    {
        int nCurVipLv = VIPManager.Instance.VIPLevel;
        VIP vipInfo = VIP.dic[nCurVipLv];
        // A non-zero VIPBuyLot for the current VIP level selects the VVIP button set instead of
        // the normal one.
        bool bHaveVVIP = (vipInfo.VIPBuyLot != 0);

        _trNormalVIPButtonShow.gameObject.SetActive(!bHaveVVIP);
        _trVVIPButtonShow.gameObject.SetActive(bHaveVVIP);
        _lineDiamod.InitSet(BankItemID.Diamond, VIPManager.Instance.GetPrice(VIPBuyTypes.BuyGold, 0));
        // Quotes the gold for the next purchase: with 3 purchases used today, it asks for purchase
        // number 4.
        _lineGold.InitSet(BankItemID.Gold, VIPManager.Instance.GenerateBuyGoldCount(VIPManager.Instance.DiamondToGoldTimes + 1));
        _lbTimes.text = string.Format(Localization.Get("jinrikeyong"), VIPManager.Instance.DiamondToGoldTimes, VIPManager.Instance.GetTotalTimes(VIPBuyTypes.BuyGold));
    }

    void UpdateBottomInfo(sysaria.player_vip_buy_goldbydiamond_resp addInfo)
    {
        if (_bIsShowLog == false)
        {
            StartCoroutine(MoveTopShowBottomAnim(addInfo));
        }
        else
        {
            for (int i = 0; i < addInfo.buyvect.Count; i++)
            {
                _queLogItem.Enqueue(addInfo.buyvect[i]);
            }
        }
    }

    IEnumerator MoveTopShowBottomAnim(sysaria.player_vip_buy_goldbydiamond_resp addInfo)
    {
        _bIsShowLog = true;
        _tweenPosTop.PlayForward();
        // Waits for the top tween to finish before activating the bottom log area, then queues
        // this response's entries.
        yield return new WaitForSeconds(_tweenPosTop.duration);
        _trBottom.gameObject.SetActive(true);
        for (int i = 0; i < addInfo.buyvect.Count; i++)
        {
            _queLogItem.Enqueue(addInfo.buyvect[i]);
        }
    }

    void AddBuyLog(sysaria.player_vip_buygoldbydiamond_item addInfo)
    {
        Elem_BuyGoldLogLine item = _lstLog.CreateAndAddItem(_prefabLog) as Elem_BuyGoldLogLine;
        // Numbers each row with the list's count after adding, giving 1, 2, 3 and so on.
        // Sort_ListBuyLog orders larger numbers first, so the latest row sits on top.
        item.SetItemData(_lstLog.ElemCount());
        item.Init((int)(addInfo.diamondcost), (int)(addInfo.goldadd), (int)(addInfo.crittimes));

        _lstLog.ReSortCustom(Sort_ListBuyLog);
    }

    int Sort_ListBuyLog(Transform tr1, Transform tr2)
    {
        Elem_BuyGoldLogLine elemItem1 = tr1.GetComponent<Elem_BuyGoldLogLine>();
        Elem_BuyGoldLogLine elemItem2 = tr2.GetComponent<Elem_BuyGoldLogLine>();
        int nItemData1 = elemItem1.GetItemData();
        int nItemData2 = elemItem2.GetItemData();
        if (nItemData1 > nItemData2)
        {
            return -1;
        }
        else if (nItemData1 < nItemData2)
        {
            return 1;
        }

        return 0;
    }

    void Update_AddLog()
    {
        // Nothing is added until the first response has started the log, or while the queue is
        // empty.
        if (_bIsShowLog == false || _queLogItem.Count == 0)
        {
            return;
        }

        if (_fCurLeftAddLogInterval <= 0.0f)
        {
            if (_queLogItem.Count > 0)
            {
                sysaria.player_vip_buygoldbydiamond_item info = _queLogItem.Dequeue();
                AddBuyLog(info);
                _fCurLeftAddLogInterval = _fAddLogInterval;
            }
        }
        else
        {
            _fCurLeftAddLogInterval -= Time.deltaTime;
        }
    }

    #region 界面按钮事件响应
    public void OnBnClickBuy()
    {
        int nNeedDiamond = VIPManager.Instance.GetPrice(VIPBuyTypes.BuyGold, 0);
        // Compares bank resource 1 against the price of one purchase before requesting a single
        // buy.
        if (BankInfo.Instance().GetReourceValueByID(1) < nNeedDiamond)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"));
            return;
        }

        VIPManager.Instance.Req_BuyGoldByDiamond(1);
    }

    public void OnBnClickBuyBatch()
    {
        // Batch check example: with 5 used, a total of 20 and a batch of 10, 15 < 20 and the batch
        // proceeds. With 10 used, 20 >= 20 and it is refused.
        if (VIPManager.Instance.DiamondToGoldTimes + VIPManager.NUM_BUYGOLD_BATCH_TIMES >= VIPManager.Instance.GetTotalTimes(VIPBuyTypes.BuyGold))
        {
            MessageBox.instance.ShowMessage(Localization.Get("shengyucishubuzu"));
            return;
        }

        _batchWarning.gameObject.SetActive(true);
        int nAll = 0, nTotoalGold = 0;
        // Adds up the price and the gold of each purchase number in the batch, starting just after
        // those already used, to show them in the batch warning.
        int nStart = VIPManager.Instance.DiamondToGoldTimes + 1;
        for (int i = 0; i < VIPManager.NUM_BUYGOLD_BATCH_TIMES; i++)
        {
            nAll += VIPManager.Instance.GetPriceOfBuyGold(nStart + i);
            nTotoalGold += VIPManager.Instance.GenerateBuyGoldCount(nStart + i);
        }
        _batchWarning.Init(VIPManager.NUM_BUYGOLD_BATCH_TIMES, nAll, nTotoalGold);
    }

    public void OnBnClickClose()
    {
        Hide();
    }
    #endregion

    #region 事件响应
    void _event__eventOnBuyGoldByDiamond(sysaria.player_vip_buy_goldbydiamond_resp info)
    {
        UpdateTopInfo();
        UpdateBottomInfo(info);
        // Optional hook that runs after every purchase response, once both display areas have been
        // updated.
        if (_edAfterBuyGold != null)
        {
            _edAfterBuyGold.Execute();
        }
    }

    void _event__eventOnVIPLevelChanged(int nCurLv)
    {
        UpdateTopInfo();
    }
    #endregion

}

/*
 * Shows a paged ranking list whose type tabs come from RankConfig and whose data, page index and
 * totals are held by RankListManager. The page buttons change CurPageIndex on the manager and
 * request that page. When the manager raises _eventOnGainRankList, Refresh redraws the list, the
 * page controls and the player's own value and rank. The frame stores no ranking data, so every
 * redraw reads the manager's state.
 */
using UnityEngine;

public class FrameRankList : IFrame
{
    public UILabel _lbCurPageIndex;
    public UILabel _lbTotalPageCount;
    public Transform _trPrePageBtn;
    public Transform _trNextPageBtn;

    public Elem_AttrShowLine _attrOne;
    public Elem_AttrShowLine _attrTwo;

    public Elem_RankList _lstRank;              // 排行榜列表

    public UIControl_ListTable _lstRankTypeTable;   // 排行榜类型列表
    public Elem_RankTypeTab _prefabRankType;

    #region 数据刷新

    private void Refresh()
    {
        Refresh_List();
        Refresh_PageCount();
        Refresh_SelfValue();
    }

    #endregion

    /// <summary>
    /// Subscribes here and unsubscribes in OnDestroy, so redraws follow every ranking reply while
    /// the frame exists.
    /// </summary>
    public override void OnLoad()
    {
        base.OnLoad();

        RankListManager.Instance._event._eventOnGainRankList += _event__eventOnGainRankList;  // 监听 数据刷新 事件
    }

    void OnDestroy()
    {
        RankListManager.Instance._event._eventOnGainRankList -= _event__eventOnGainRankList;    // 取消监听 数据刷新 事件
    }

    /// <summary>
    /// ToolsUseful.ShowAndGetFrame returns the frame typed as FrameRankList, and Init runs only
    /// when it is found. The default rank id is 101.
    /// </summary>
    public static void ShowFrameRankList(int nInitRankId = 101)
    {
        var isFrame = ToolsUseful.ShowAndGetFrame<FrameRankList>(ID_FRAME.ID_FRAMERANKLIST);
        if (null != isFrame)
        {
            isFrame.Init(nInitRankId);
        }
    }

    public void Init(int nInitRankId = 101)
    {
        _lstRankTypeTable.ResetContent();

        // Only keys divisible by 100 become tabs: 100 and 200 do, 101 does not. Every tab receives
        // its own key and nInitRankId.
        foreach (var item in RankConfig.dic)
        {
            if ((item.Key % 100) != 0)
            {
                continue;
            }

           var elem = _lstRankTypeTable.CreateAndAddItem(_prefabRankType) as Elem_RankTypeTab;
            elem.InitDate(item.Key, nInitRankId);
        }
    }

    //***************************************************按钮回调*************************/
    public void OnBnClickPrePageBtn()
    {
        // Pages start at 1, so the index never goes below 1.
        if (RankListManager.Instance.CurPageIndex == 1)
        {
            return;
        }

        // Req_GainRankList takes no page argument, so the new index is stored on the manager
        // before the request.
        RankListManager.Instance.CurPageIndex -= 1;

        RankListManager.Instance.Req_GainRankList();
    }

    public void OnBnClickNextPageBtn()
    {
        // Stops at TotalPage. The index is only changed when a further page exists.
        if (RankListManager.Instance.CurPageIndex >= RankListManager.Instance.TotalPage)
        {
            return;
        }

        RankListManager.Instance.CurPageIndex += 1;

        RankListManager.Instance.Req_GainRankList();
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    //***************************************************数据显示*************************/

    private void Refresh_List()
    {
        _lstRank.InitList(RankListManager.Instance.RankId, RankListManager.Instance.lstDatas);   // 刷新排行榜列表
    }

    // 己方数值
    private void Refresh_SelfValue()
    {        
        // A rankmyself of "0" hides the first line and moves the rank line up to -9.0. Otherwise
        // the first line shows the localized label with SelfValue, and the rank line sits lower at
        // -16.7.
        RankConfig rankConfig = RankConfig.dic[RankListManager.Instance.RankId];
        string tempStr = rankConfig.rankmyself;
        if (tempStr == "0")
        {
            _attrOne.gameObject.SetActive(false);
            _attrTwo.transform.localPosition = new Vector3(7.6f, -9.0f, 0);
        }
        else
        {
            _attrOne.gameObject.SetActive(true);
            _attrOne.SetLineData(Localization.Get(tempStr), RankListManager.Instance.SelfValue.ToString());
            _attrTwo.transform.localPosition = new Vector3(7.6f, -16.7f, 0);
        }

        int nSelfrank = RankListManager.Instance.SelfRank;
        // A rank of 0 or less shows an empty value with the not-ranked text.
        if (nSelfrank <= 0)
        {
            _attrTwo.SetLineData(Localization.Get("wodepaihang"), string.Empty, Localization.Get("weirubang"));
        }
        else
        {
            _attrTwo.SetLineData(Localization.Get("wodepaihang"), RankListManager.Instance.SelfRank.ToString());
        }
    }

    // 总页数
    private void Refresh_PageCount()
    {
        // 当前页数
        if (RankListManager.Instance.CurPageIndex == 1)
        {
            _trPrePageBtn.gameObject.SetActive(false);
        }
        else
        {
            _trPrePageBtn.gameObject.SetActive(true);
        }

        // The next button is hidden when there are no pages or the current page is the last one.
        if (RankListManager.Instance.TotalPage <= 0 || RankListManager.Instance.CurPageIndex == RankListManager.Instance.TotalPage)
        {
            _trNextPageBtn.gameObject.SetActive(false);
        }
        else
        {
            _trNextPageBtn.gameObject.SetActive(true);
        }

        _lbCurPageIndex.text = RankListManager.Instance.CurPageIndex.ToString();
        // The total shows at least 1, so an empty ranking reads as page 1 of 1.
        _lbTotalPageCount.text = (Mathf.Max(1, RankListManager.Instance.TotalPage)).ToString();
    }

    /// <summary>
    /// A checked label is white with no effect; an unchecked one is yolk-coloured with a black
    /// shadow.
    /// </summary>
    private void SetToggleLabelColor(bool bCheck, UILabel lbToggle)
    {
        if (bCheck == true)
        {
            lbToggle.effectStyle = UILabel.Effect.None;
            lbToggle.color = ColorFactory.GetColor(ColorName.White);
        }
        else
        {
            lbToggle.effectStyle = UILabel.Effect.Shadow;
            lbToggle.color = ColorFactory.GetColor(ColorName.Yolk);
            lbToggle.effectColor = ColorFactory.GetColor(ColorName.Black);
        }
    }

    #region 事件

    private void _event__eventOnGainRankList()
    {
        Refresh();
    }

    #endregion
}

/*
 * One frame serves several random shops, and the shop id reported by RandomShopManager decides
 * which one it shows. OpenRandomShop checks the player's level, shows the frame, hides the current
 * frame and the main frame, records where Back should lead, then requests that shop's info.
 * Subscriptions made in Awake drive all redraws: the info and manual-refresh events store the shop
 * id in _nShopId and rebuild everything through InitShop, while the buy event marks one grid as
 * bought and refreshes the resource line. The button handlers only send requests, and the UI
 * changes when the matching event arrives.
 */
using UnityEngine;

/// <summary>
/// 三个随机商店公用的Frame
/// </summary>
public class FrameRandomShop : IFrame {

    public Elem_ResLine _resLine;               // 资源条目
    public Elem_AttrShowLine _attrNextTime;     // 下次刷新时间
    public UILabel _lbTitle;                    // title
    public UIControl_List _lstItems;            // 物品列表
    public Elem_RandomShopItem _prefabItem;     // 物品预设
    public UIScrollView _scrollView;            // ScrollView

    public Transform _preShopBtn;
    public Transform _nextShopBtn;

    /// <summary>
    /// Optional callback, run at the end of the buy event handler after the bought grid is marked
    /// and the resource line is updated.
    /// </summary>
    public EventDelegate _edAfterBuyItem;

    /// <summary>
    /// OpenRandomShop sets this to its lastFrameId argument on every open, unlike lastFrame_Id,
    /// which may take the saved menu-entry frame instead.
    /// </summary>
    public ID_FRAME _lastFrameId = ID_FRAME.ID_MAINFRAME;

    /// <summary>
    /// Id of the shop on display. Only the info and manual-refresh event handlers write it; the
    /// refresh, previous and next buttons and the neighbour-button checks in InitShop read it.
    /// </summary>
    private int _nShopId;
    private FrameRandomShop _frshop;

    #region Unity回调

    /// <summary>
    /// Handlers are attached once here and detached in OnDestroy, so they stay attached while the
    /// frame is hidden; the info handler reactivates the GameObject itself.
    /// </summary>
    void Awake()
    {
        RandomShopManager.Instance._event._eventOnGetRandomShopInfo += _event__eventOnGetRandomShopInfo;
        RandomShopManager.Instance._event._eventOnRefreshShopManual += _event__eventOnRefreshShopManual;
        RandomShopManager.Instance._event._eventOnBuyRandomShopItem += _event__eventOnBuyRandomShopItem;
    }

    void OnDestroy()
    {
        RandomShopManager.Instance._event._eventOnGetRandomShopInfo -= _event__eventOnGetRandomShopInfo;
        RandomShopManager.Instance._event._eventOnRefreshShopManual -= _event__eventOnRefreshShopManual;
        RandomShopManager.Instance._event._eventOnBuyRandomShopItem -= _event__eventOnBuyRandomShopItem;
    }

    #endregion

    public override void OnLoad()
    {
        base.OnLoad();
    }

    // 三个商店打开方式一样，都通过指定ShopId来确定
    public static void OpenRandomShop(int nShopId, bool bFalseInit = true,ID_FRAME lastFrameId= ID_FRAME.ID_MAINFRAME)
    {
        // nShopId must be a key of ShopConfig.dic, because the indexer is used here with no
        // ContainsKey check, unlike in InitShop.
        if (PlayerInfo.Instance().playerLevel >= ShopConfig.dic[nShopId].shopOpenLevel)
        {
            CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMERANDOMSHOP, null);
            // Hides the frame recorded as current in commonFrame, then the main frame.
            IFrame frame = CommonUIManager.Instance.GetFrame(CommonUIManager.Instance.commonFrame.currentFrameID);
            if (null != frame)
            {
                frame.Hide();
            }
            CommonUIManager.Instance.HideMainFrame();
            IFrame curShopFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMERANDOMSHOP);
            if (null != curShopFrame)
            {
                FrameRandomShop shop = (FrameRandomShop)curShopFrame;
                // With the default bFalseInit = true the shop object is deactivated here and stays
                // hidden until _event__eventOnGetRandomShopInfo reactivates it, so it does not
                // show before its data arrives; passing false leaves it visible at once.
                shop.gameObject.SetActive(!bFalseInit);
                if (null != shop)
                {
                    // Only an open made outside a menu chain records the caller as the menu entry
                    // point. Later opens reuse that saved entry, so lastFrame_Id keeps pointing to
                    // where the chain began.
                    if (!CommonUIManager.Instance.commonFrame.isEnterMenu)
                    {
                        //这个是进入菜单的
                        CommonUIManager.Instance.commonFrame.enterMenuFrameID = lastFrameId;
                        CommonUIManager.Instance.commonFrame.isEnterMenu = true;
                        shop.lastFrame_Id = lastFrameId;
                    }
                    else
                    {
                        shop.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
                    }
                    shop.SetBackBtn();

                    shop._lastFrameId = lastFrameId;
                }

                // This request leaves the UI alone; the contents are drawn later by the
                // _eventOnGetRandomShopInfo handler.
                RandomShopManager.Instance.Req_GetShopInfo(nShopId);
            }
        }
        else
        {
            // Below the required level the frame is not touched, and a message is formatted with
            // the shop's open level.
            string content = string.Format(Localization.Get("tishi_jianzhudengjixianzhi"), ShopConfig.dic[nShopId].shopOpenLevel);
            MessageBox.instance.ShowMessage(content, 2);
        } 
    }
   
    /// <summary>
    /// Title, resource line, next-refresh time and goods come from RandomShopManager.CurShopId and
    /// shopItems, while the neighbour buttons use _nShopId. Both event handlers set _nShopId from
    /// their argument just before calling this.
    /// </summary>
    private void InitShop()
    {
        int nShopId = RandomShopManager.Instance.CurShopId;
        if (!ShopConfig.dic.ContainsKey(nShopId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到商店配置，ID为：" + nShopId);
            return;
        }

        // 刷新UI
        _lbTitle.text = Localization.Get(ShopConfig.dic[nShopId].shopName);

        // 资源条目
        UpdateResLineShow(nShopId);

        // shopRandomTime holds hours of the day, scanned in array order, and the first hour still
        // ahead today is shown as today's. Example with {9, 12, 21}: at 14:00 the entries 9 and 12
        // have passed, so 21 is shown as today; at 22:00 the last index is reached, so the first
        // entry, 9, is shown as tomorrow. An empty array leaves the label unchanged.
        for (int i = 0; i < ShopConfig.dic[nShopId].shopRandomTime.Length; i++)
        {
            if (System.DateTime.Now < System.DateTime.Today.AddHours(ShopConfig.dic[nShopId].shopRandomTime[i]))
            {
                _attrNextTime.SetValue(string.Format(Localization.Get("jinriXdian"), ShopConfig.dic[nShopId].shopRandomTime[i]), false);
                _attrNextTime.SetExtraValue(Localization.Get("toadyTime"));
                break;
            }
            else if (i == ShopConfig.dic[nShopId].shopRandomTime.Length - 1)
            {
                _attrNextTime.SetValue(string.Format(Localization.Get("jinriXdian"), ShopConfig.dic[nShopId].shopRandomTime[0]), false);
                _attrNextTime.SetExtraValue(Localization.Get("tomorrowTime"));
            }
        }

        // 刷新商店货物
        _lstItems.ResetContent();
        // One list element per shopItems entry. Its value supplies grid serial, item id, count,
        // price type and price, and the last argument is true only when type == 1.
        foreach (var item in RandomShopManager.Instance.shopItems)
        {
            _lstItems.CreateAndAddItem(_prefabItem, (createItem) =>
            {
                Elem_RandomShopItem elem = (Elem_RandomShopItem)createItem;
                elem.Init((int)item.Value.gridsn, (int)item.Value.itemid, (int)item.Value.num, (int)item.Value.pricetype, (int)item.Value.price, (item.Value.type == 1) ? true : false);
            });
        }
        // The list was just rebuilt, so the scroll view is moved back to its start position.
        _scrollView.ResetPosition();

        // The previous button is shown only when id - 1 exists in ShopConfig and the player meets
        // its open level, so shop ids are treated as consecutive neighbours (shop 3 links to 2 and
        // 4).
        if (ShopConfig.dic.ContainsKey(_nShopId - 1))
        {
            _preShopBtn.gameObject.SetActive(true);
            if (PlayerInfo.Instance().playerLevel >= ShopConfig.dic[_nShopId - 1].shopOpenLevel)
            {
                _preShopBtn.gameObject.SetActive(true);
            }
            else
            {
                _preShopBtn.gameObject.SetActive(false);
            }
        }
        else { _preShopBtn.gameObject.SetActive(false); }

        if (ShopConfig.dic.ContainsKey(_nShopId + 1))
        {
            _nextShopBtn.gameObject.SetActive(true);
            if (PlayerInfo.Instance().playerLevel >= ShopConfig.dic[_nShopId + 1].shopOpenLevel)
            {
                _nextShopBtn.gameObject.SetActive(true);
            }
            else
            {
                _nextShopBtn.gameObject.SetActive(false);
            }
        }
        else { _nextShopBtn.gameObject.SetActive(false); }
    }

    /// <summary>
    /// A shopResourceType of 0 hides the resource line. Any other value is cast to BankItemID for
    /// display. bShowAnim plays the count label's scale animation, which the buy handler requests.
    /// </summary>
    private void UpdateResLineShow(int nShopId, bool bShowAnim = false)
    {
        int nShowResType = ShopConfig.dic[nShopId].shopResourceType;
        if (nShowResType == 0)
        {
            _resLine.gameObject.SetActive(false);
        }
        else
        {
            _resLine.gameObject.SetActive(true);
            _resLine.InitCurent((BankItemID)ShopConfig.dic[nShopId].shopResourceType);
            if (bShowAnim)
            {
                _resLine._lbResCount.GetComponent<UIControl_ScaleAnimLabel>().PlayAnim();
            }
        }
    }

    #region 按钮事件

    /// <summary>
    /// shopRefreshTime holds thresholds and shopRefreshPrice holds tier prices. Example with times
    /// {0, 3, 6} and prices {10, 20, 50}: with nTimes = 0 the next refresh is 1 &lt; 3, so the cost
    /// is 10; with nTimes = 2, 3 &lt; 3 fails but 3 &lt; 6 holds, so the cost is 20; with nTimes =
    /// 5 no threshold passes and the cost falls back to the last price, 50.
    /// </summary>
    public void OnBnClickRefresh()
    {
        int nTimes = RandomShopManager.Instance.GetRefreshTimes(_nShopId);
        int nNeedCount = -1;
        for (int i = 1; i < ShopConfig.dic[_nShopId].shopRefreshTime.Length; ++i)
        {
            if (nTimes + 1 < ShopConfig.dic[_nShopId].shopRefreshTime[i])
            {
                nNeedCount = ShopConfig.dic[_nShopId].shopRefreshPrice[i - 1];
                break;
            }
        }
        if (nNeedCount < 0)
        {
            nNeedCount = ShopConfig.dic[_nShopId].shopRefreshPrice[ShopConfig.dic[_nShopId].shopRefreshPrice.Length - 1];
        }

        // The currency named here is shopRefreshNeedType, which can differ from the
        // shopResourceType shown in the resource line.
        string resName = ToolsUseful.GetResourceName((BankItemID)ShopConfig.dic[_nShopId].shopRefreshNeedType);

        // The lambda passed as the dialog callback keeps the nNeedCount computed when the dialog
        // opened. It checks the balance at click time and sends Req_RefreshShopManual only if the
        // balance covers the cost.
        ChooseWarningFrame.MessageBox(ToolsUseful.Hash("titleKey", Localization.Get("tishi"),
            "contentKey", string.Format(Localization.Get("tishi_refresh_content"), nNeedCount, resName),
            "contentAcc", string.Format(Localization.Get("tishi_refresh_contentAcc"), nTimes)),
            () =>
            {/* 刷新 */
                if (BankInfo.Instance().GetReourceValueByID(ShopConfig.dic[_nShopId].shopRefreshNeedType) < nNeedCount)
                {
                    MessageBox.instance.ShowMessage(Localization.Get("tishi_ziyuanbuzu"), 2);
                    return;
                }

                RandomShopManager.Instance.Req_RefreshShopManual(_nShopId);
            });
    }


    /// <summary>
    /// Sends a request only. The switch to the other shop happens when its info event arrives. The
    /// level is not checked here, since InitShop hides this button when the player's level is too
    /// low.
    /// </summary>
    public void OnBnClickPreShop()
    {
        Debug.Log("<color=yellow>[ToDo]</color>---上一个商店", this);
        if (ShopConfig.dic.ContainsKey(_nShopId - 1))
        {
            RandomShopManager.Instance.Req_GetShopInfo(_nShopId - 1);
        }
    }

    public void OnBnClickNextShop()
    { 
        Debug.Log("<color=yellow>[ToDo]</color>---下一个商店", this);
        if (ShopConfig.dic.ContainsKey(_nShopId + 1))
        {
            RandomShopManager.Instance.Req_GetShopInfo(_nShopId + 1);
        }
    }


    public void OnBnClickClose()
    {
        Hide();
    }

    #endregion

    #region 事件

    /// <summary>
    /// Reactivates the GameObject that OpenRandomShop may have deactivated, then redraws for the
    /// reported shop.
    /// </summary>
    private void _event__eventOnGetRandomShopInfo(int nShopId)
    {
        gameObject.SetActive(true);

        _nShopId = nShopId;

        InitShop();
    }

    /// <summary>
    /// Same redraw as the info handler, except that the frame's active state is left unchanged.
    /// </summary>
    private void _event__eventOnRefreshShopManual(int nShopId)
    {
        _nShopId = nShopId;

        InitShop();
    }

    /// <summary>
    /// The bought grid is found by comparing each element's item data with nGridSn. Only the first
    /// match is marked, and nShopId is not compared.
    /// </summary>
    private void _event__eventOnBuyRandomShopItem(int nShopId, int nGridSn)
    {
        for (int i = 0; i < _lstItems.ElemCount(); ++i)
        {
            Elem_RandomShopItem elem = (Elem_RandomShopItem)_lstItems.GetItemAt(i);
            if (elem.GetItemData() == nGridSn)
            {
                elem.SetBuyed(true, true);
                break;
            }
        }

        // 刷新资源条目
        UpdateResLineShow(RandomShopManager.Instance.CurShopId, true);

        if (null != _edAfterBuyItem)
        {
            _edAfterBuyItem.Execute();
        }
    }

    #endregion
}

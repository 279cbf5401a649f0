/*
 * Runs a slide-in chat panel for the world channel. It lists that channel's messages, shows either
 * the free-send count or the diamond cost, and sends what the player typed. Awake subscribes to
 * five ChatManager and CommonUIManager events, and OnDestroy removes the same five. OnLoad fills
 * the input area and the list from ChatManager's queue. Added-message events append a row, re-sort
 * the list, and schedule a delayed reposition through _nReposNextFrame, which LateUpdate counts
 * down. The panel opens only after ChatManager has its init response. It closes itself when most
 * other frames load or when the show-all-buttons event fires.
 */
using UnityEngine;
using sysaria;

public class FrameChat : IFrame
{
    /// <summary>
    /// Sprite shown on the toggle button while the panel is closed; strSpriteName_btnHide is used
    /// while it is open.
    /// </summary>
    private const string strSpriteName_btnShow = "liaotian";
    private const string strSpriteName_btnHide = "liaotianback";
    public UISprite _spBlackBack;
    public UIControl_List _lstChat;
    public Elem_ChatItem _prefatChatItem;
    public UILabel _lbFreeTimes;                //聊天免费次数
    public Elem_ResLine _lbConsume;             //聊天消耗钻石，无免费次数显示
    public UIInput _input;                      //聊天输入对话框
    public UISprite _spShowOrHideBtn;           //切换收取聊天界面按钮
    public UIScrollView _scrollViewChatList;    //聊天列表滚动条
    public TweenPosition _posTween;
    public RedPoint _redPoint;
    /// <summary>
    /// Tracks whether the panel is open or closed. It is set at the start of ChatShowOrHideAnim,
    /// before the tween finishes, so it reflects the target state.
    /// </summary>
    bool _bCurIsShow = false;
    public bool CurIsShow
    {
        get
        {
            return _bCurIsShow;
        }
    }

    /// <summary>
    /// Never reassigned in this class, so the send, refresh and removal paths all work on the world
    /// channel.
    /// </summary>
    chat_channel_id _curChannelId = chat_channel_id.CHAT_CHANNEL_ID_WORLD;
    //下一帧重排聊天区域的Item【< 0 表示不重排；== 0 重排】
    int _nReposNextFrame = -1;

    #region 事件处理
    /// <summary>
    /// Every handler added here is removed in OnDestroy. A missing removal would leave the
    /// singletons calling into a destroyed component.
    /// </summary>
    void Awake()
    {
        ChatManager.Instance._event._eventOnOnAddNewChatInfo += _event__eventOnOnAddNewChatInfo;
        ChatManager.Instance._event._eventOnChatInfoNewNtf += _event__eventOnChatInfoNewNtf;
        ChatManager.Instance._event._eventOnOnRemoveLastChatInfo += _event__eventOnOnRemoveLastChatInfo;
        CommonUIManager.Instance._event._eventLoaded += _event__eventLoaded;
        CommonUIManager.Instance.commonFrame._event._eventOnClickShowAllBtns += _event__eventOnClickShowAllBtns;
    }

    /// <summary>
    /// Counter example: from -1, InitChatList adds 2, giving 1. The first LateUpdate decrements it
    /// to 0 and returns, and the next one repositions the grid, re-sorts and resets the scroll
    /// view, then sets it back to -1. A second message arriving while the counter is 1 raises it to
    /// 3, which pushes the reposition further out.
    /// </summary>
    void LateUpdate()
    {
        if (_nReposNextFrame < 0)
        {
            return;
        }
        else if (_nReposNextFrame > 0)
        {
            _nReposNextFrame--;
            return;
        }

        if (_nReposNextFrame == 0)
        {
            _nReposNextFrame = -1;
            _lstChat.comGrid.Reposition();
            ResortChatList();
            _scrollViewChatList.ResetPosition();
        }
    }

    void OnDestroy()
    {
        ChatManager.Instance._event._eventOnOnAddNewChatInfo -= _event__eventOnOnAddNewChatInfo;
        ChatManager.Instance._event._eventOnChatInfoNewNtf -= _event__eventOnChatInfoNewNtf;
        ChatManager.Instance._event._eventOnOnRemoveLastChatInfo -= _event__eventOnOnRemoveLastChatInfo;
        CommonUIManager.Instance._event._eventLoaded -= _event__eventLoaded;
        CommonUIManager.Instance.commonFrame._event._eventOnClickShowAllBtns -= _event__eventOnClickShowAllBtns;
    }
    #endregion

    public override void OnLoad()
    {
        base.OnLoad();
        Init(chat_channel_id.CHAT_CHANNEL_ID_WORLD);
    }

    void Init(chat_channel_id channel)
    {
        Init_InputArea(channel);
        InitChatList(channel);
    }

    void Init_InputArea(chat_channel_id channel)
    {
        // The free count is re-read on every call, so this method also serves as the refresh after
        // each added message.
        int nValue = ChatManager.Instance.CurFreeChatSendTimes(channel);
        if (nValue > 0)
        {
            _lbConsume.gameObject.SetActive(false);
            _lbFreeTimes.gameObject.SetActive(true);
            _lbFreeTimes.text = string.Format(Localization.Get("mianfei"), nValue);
        }
        else
        {
            _lbFreeTimes.gameObject.SetActive(false);
            _lbConsume.gameObject.SetActive(true);
            // With no free sends left, shows the diamond cost read from GameDefine entry 51. The
            // same value is used as the charge in OnBnClickSend.
            _lbConsume.InitSet(BankItemID.Diamond, (int)(GameDefine.dic[51].defineNum[0]));
        }
    }

    void InitChatList(chat_channel_id channelId)
    {
        // Creates one list row per message that ChatManager holds for the channel, in the order
        // TravelChatInfoQueue visits them.
        ChatManager.Instance.TravelChatInfoQueue(channelId, (chat_info_item_data info) =>
            {
                UIControl_ListItemBase item = _lstChat.CreateAndAddItem(_prefatChatItem);
                Elem_ChatItem chatItem = (Elem_ChatItem)item;
                chatItem.Init((int)info.headimg, (int)info.headframe, (int)info.level, info.nick, info.time, info.content);
            });

        _nReposNextFrame += 2;
    }

    void RePosChatList()
    {
        // Starts at index 1 so the first row keeps its place. Each later row is moved to the point
        // the row before it reports through GetNextItemPos, which chains the rows one after
        // another.
        for (int i = 1; i < _lstChat.ElemCount(); i++)
        {
            Elem_ChatItem prevChatItem = (Elem_ChatItem)(_lstChat.GetItemAt(i - 1));
            _lstChat.GetItemAt(i).transform.position = prevChatItem.GetNextItemPos();
        }

        ResortChatList();
    }

    void ResortChatList()
    {
        // Orders rows by item data, largest first: the comparer returns -1 when item1's data is
        // greater. For example, rows with data 5 and 9 end up as 9 then 5.
        _lstChat.ReSortCustom((tr1, tr2) =>
            {
                Elem_ChatItem item1 = tr1.GetComponent<Elem_ChatItem>();
                Elem_ChatItem item2 = tr2.GetComponent<Elem_ChatItem>();
                if (item1.GetItemData() > item2.GetItemData())
                {
                    return -1;
                }
                else if (item1.GetItemData() < item2.GetItemData())
                {
                    return 1;
                }

                return 0;
            }
            );
    }

    void ChatShowOrHideAnim(bool bShow)
    {
        _bCurIsShow = bShow;
        if (_bCurIsShow == true)
        {
            _posTween.PlayForward();
        }
        else
        {
            _posTween.PlayReverse();
        }

        // When opening, the toggle button and the backdrop are activated first, then the backdrop
        // fades from 0 to 1 over the tween's duration. When closing, the fade runs from 1 to 0,
        // and only its completion callback deactivates the backdrop and the button.
        if (bShow == true)
        {
            _spShowOrHideBtn.gameObject.SetActive(bShow);
            _spShowOrHideBtn.spriteName = strSpriteName_btnHide;

            _spBlackBack.gameObject.SetActive(true);
            StartCoroutine(ToolsUseful.OnFadeInOrOutSpriteEx(_posTween.duration, _spBlackBack, 0.0f, 1.0f));
        }
        else
        {
            _spShowOrHideBtn.spriteName = strSpriteName_btnShow;
            StartCoroutine(ToolsUseful.OnFadeInOrOutSpriteEx(_posTween.duration, _spBlackBack, 1.0f, 0.0f, () =>
                {
                    _spBlackBack.gameObject.SetActive(false);
                    _spShowOrHideBtn.gameObject.SetActive(bShow);
                }));
        }

        // Opening or closing both clear the new-message flag. The red point shows only while the
        // panel is closed.
        ChatManager.Instance.ChatNewNtfCheck = false;
        _redPoint.gameObject.SetActive(!bShow);
    }

    void RemoveChatByItemData(int nData)
    {
        // Removes only the first row whose item data equals nData and stops there. No match leaves
        // the list unchanged.
        for (int i = 0; i < _lstChat.ElemCount(); i++)
        {
            if (_lstChat.GetItemAt(i).GetItemData() == nData)
            {
                _lstChat.RemoveItemAt(i);
                break;
            }
        }
    }

    #region 界面按钮事件处理
    public void OnBnClickSend()
    {
        string strContent = _input.value;
        ChatSendCheckErrorCode eRetCode = ChatManager.Instance.CheckCanSend(_curChannelId, strContent);
        // Only the four listed error codes show a message and abort. Success, and any code not
        // listed, goes on to the sending step.
        switch (eRetCode)
        {
            case ChatSendCheckErrorCode.Success:
                break;
            case ChatSendCheckErrorCode.NoCharLimit:
                MessageBox.instance.ShowMessage(Localization.Get("chat_send_error_noCharLimit"));
                return;
            case ChatSendCheckErrorCode.LevelLimit:
                string strLevelLimit = string.Format(Localization.Get("chat_send_error_levelLimit"), GameDefine.dic[47].defineNum[0]);
                MessageBox.instance.ShowMessage(strLevelLimit);
                return;
            case ChatSendCheckErrorCode.CDLimit:
                MessageBox.instance.ShowMessage(Localization.Get("chat_send_error_cdLimit"));
                return;
            case ChatSendCheckErrorCode.CharNumLimit:
                MessageBox.instance.ShowMessage(Localization.Get("chat_send_error_charNumLimit"));
                return;
        }

        // With no free sends left, the message goes out only after the player confirms a dialog.
        // The dialog's callback re-checks bank resource 1 against the cost before calling
        // Req_SendChat. strContent is captured now, so later edits to the input do not change what
        // is sent.
        if (ChatManager.Instance.CurFreeChatSendTimes(_curChannelId) == 0)
        {
            int nNeedConsume = (int)GameDefine.dic[51].defineNum[0];
            ChooseWarningFrame.MessageBox(new ChooseWarningFrameParam
            {
                _strTitleKey = Localization.Get("tishi"),
                _strContentKey = string.Format(Localization.Get("tishi_chat_send_consume"), nNeedConsume),
                _strContentAcc = Localization.Get("tishi_zhitishiyici"),
                _nShowState = 0,
                _nPannelDepth = 22,
                _click_confirm_event = () =>
                {
                    if (BankInfo.Instance().GetReourceValueByID(1) < nNeedConsume)
                    {
                        MessageBox.instance.ShowMessage(Localization.Get("tishi_xingzuanbuzu"));
                        return;
                    }
                    ChatManager.Instance.Req_SendChat(_curChannelId, strContent);
                },
            });
        }
        else
        {
            ChatManager.Instance.Req_SendChat(_curChannelId, strContent);
        }
    }

    public void OnBnClickShowOrHide()
    {
        if (_bCurIsShow == true)
        {
            OnBnClickHideChatFrame();
        }
        else
        {
            OnBnClickShowChatFrame();
        }
    }

    void OnBnClickHideChatFrame()
    {
        ChatShowOrHideAnim(false);
    }

    void OnBnClickShowChatFrame()
    {
        // Ignores the click until ChatManager has received its init response.
        if (ChatManager.Instance.IsGetInitResp)
        {
            ChatShowOrHideAnim(true);
        }
    }

    public void OnToggleWorld(bool bToggle)
    {
    }
    #endregion

    #region 事件响应
    void _event__eventOnOnAddNewChatInfo(chat_channel_id channel, chat_info_item_data info)
    {
        // Refreshes the free-count display before the channel filter, so a message on any channel
        // updates it.
        Init_InputArea(_curChannelId);

        if (_curChannelId != channel)
        {
            return;
        }

        Elem_ChatItem chatLine = (Elem_ChatItem)_lstChat.CreateAndAddItem(_prefatChatItem);
        chatLine.Init((int)info.headimg, (int)info.headframe, (int)info.level, info.nick, info.time, info.content);
        ResortChatList();

        _nReposNextFrame += 2;

        // The input is cleared only when the added message comes from the local player, which
        // confirms that this player's send went through.
        if (info.playerid == (ulong)PlayerInfo.Instance().playerId)
        {
            _input.value = string.Empty;
        }
    }

    void _event__eventOnChatInfoNewNtf()
    {
    }

    void _event__eventOnOnRemoveLastChatInfo(chat_channel_id channel, int nTime)
    {
        if (_curChannelId == channel)
        {
            RemoveChatByItemData(nTime);
        }
    }

    void _event__eventLoaded(ID_FRAME idFrame)
    {
        // Loading the main frame or the choose-warning frame leaves the panel open. The
        // send-confirmation dialog is a choose-warning frame, so opening it does not close chat.
        if (idFrame == ID_FRAME.ID_MAINFRAME || idFrame == ID_FRAME.ID_CHOOSEWARNING)
        {
            return;
        }

        if (_bCurIsShow == true)
        {
            OnBnClickShowOrHide();
        }
    }

    void _event__eventOnClickShowAllBtns(bool bShow)
    {
        if (_bCurIsShow == true)
        {
            OnBnClickShowOrHide();
        }
    }
    #endregion
}

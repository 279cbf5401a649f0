/*
 * Caches the player's mail list keyed by mail id and runs two server requests: fetching the list
 * and claiming one mail's award. Both follow the same pattern: reconnect when there is no
 * heartbeat, subscribe a one-shot handler, show the wait circle and send. The reply handler hides
 * the circle and deserializes the protobuf reply. A list reply replaces the whole cache. A
 * successful award reply adds each item to TreasureInfo and pushes a message for it, raises the
 * award event, then drops that mail from the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using sysaria;
using ProtoBuf;
using System.IO;

public class MailManager
{
    private static MailManager _Instance;
    public static MailManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new MailManager();
            }

            return _Instance;
        }
    }

    public class MailManagerEvent
    {
        public delegate void OnGetMailList();
        public event OnGetMailList _eventOnGetMailList;

        public delegate void OnGeMailAward(int nMailOnlyId);
        public event OnGeMailAward _eventOnGeMailAward;

        public void OnGetMailListEvent()
        {
            if (_eventOnGetMailList != null)
            {
                _eventOnGetMailList();
            }
        }

        public void OnGeMailAwardEvent(int nMailOnlyId)
        {
            if (_eventOnGeMailAward != null)
            {
                _eventOnGeMailAward(nMailOnlyId);
            }
        }
    }

    public MailManagerEvent _event = new MailManagerEvent();

    /// <summary>
    /// DictMails hands out this same instance, so callers see each later refresh or removal.
    /// </summary>
    Dictionary<int, mail_info_item> _dictMails = new Dictionary<int, mail_info_item>();
    public Dictionary<int, mail_info_item> DictMails
    {
        get
        {
            return _dictMails;
        }
    }

    /// <summary>
    /// Keeps the mail id from Req_GetMailAward until the send step, which may run after an
    /// asynchronous reconnect.
    /// </summary>
    int _nSentId = 0;
    public void Req_GainMailList()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(
                new ClientProvider.ClientAssistant.BOOLDELEGATE(OnConnect2Server_GainMailList));
        }
        else
        {
            OnConnect2Server_GainMailList(true);
        }
    }

    void OnConnect2Server_GainMailList(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGainMailList -= OnGainMailList;
            // Remove-then-add keeps a single subscription even when the list is requested again
            // before a reply.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGainMailList += OnGainMailList;

            //显示等待图标
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_GainMailList((uint)PlayerInfo.Instance().playerId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    /// <summary>
    /// Unsubscribes first so it runs once per request; on failure the cached list is left
    /// unchanged.
    /// </summary>
    void OnGainMailList(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGainMailList -= OnGainMailList;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
            return;

        //显示邮件信息
        MemoryStream stream = new MemoryStream(buffer);
        player_view_mail_brief_info_resp pInfo = Serializer.Deserialize<player_view_mail_brief_info_resp>(stream);

        // Clear then Add: the cache holds exactly the server's list, and a repeated id in the
        // reply makes Add throw.
        _dictMails.Clear();
        for (int i = 0; i < pInfo.mailvect.Count; i++)
        {
            _dictMails.Add((int)pInfo.mailvect[i].id, pInfo.mailvect[i]);
        }

        _event.OnGetMailListEvent();
    }

    public void Req_GetMailAward(int nMailOnlyId)
    {
        _nSentId = nMailOnlyId;

        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(
                new ClientProvider.ClientAssistant.BOOLDELEGATE(OnConnect2Server_GetMailAward));
        }
        else
        {
            OnConnect2Server_GetMailAward(true);
        }
    }

    void OnConnect2Server_GetMailAward(bool isSuccess)
    {
        if (isSuccess)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetMailAward -= OnGetMailAward;
            // Same single-subscription pattern as the list request, for the award reply.
            PublicHolder.Instance.NetWorkCallBack.Callback_OnGetMailAward += OnGetMailAward;

            //显示等待图标
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().Req_GetMailAward((uint)PlayerInfo.Instance().playerId, (uint)_nSentId, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    /// <summary>
    /// The mail id used comes from the reply's id, not from _nSentId.
    /// </summary>
    void OnGetMailAward(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_OnGetMailAward -= OnGetMailAward;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
            return;

        //解析是否有物品领取
        MemoryStream stream = new MemoryStream(buffer);
        player_mail_receive_award_resp pInfo = Serializer.Deserialize<player_mail_receive_award_resp>(stream);
        if (pInfo.ret == 0)
        {
            for (int i = 0; i < pInfo.itemvect.Count; i++)
            {
                TreasureInfo.Instance().AddItem((int)pInfo.itemvect[i].itemid, (int)pInfo.itemvect[i].itemnum);
                MessageBox.instance.PushMessage(MessageBox.GenerateMessageBosContent(pInfo.itemvect[i]));
            }

            // The event fires before removal, so subscribers can still read the mail from
            // DictMails.
            _event.OnGeMailAwardEvent((int)pInfo.id);
            _dictMails.Remove((int)pInfo.id);
        }
        else
        {
            // A nonzero ret is shown as a message code for 2 seconds and the mail stays cached.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(pInfo.ret, 2.0f);
        }
    }
}

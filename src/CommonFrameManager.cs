/*
 * Requests the player's heroes and items from the server and loads the decoded replies into the
 * client-side hero, weapon, widget and treasure stores. Each request method subscribes its handler
 * to a network callback event, shows the wait circle and sends the request. The handler detaches
 * itself, hides the circle, deserializes the protobuf reply and fills the stores. It then sets a
 * global flag and fires the matching delegate in _event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommonFrameManager
{
    /// <summary>
    /// Holds the delegates fired after a reply has been stored; listeners assign them directly, and
    /// a null delegate is skipped.
    /// </summary>
    public class CommonFrameEvent   
    {
        public  VOIDDELEGATE On_GetAllHero_Event;
        public  VOIDDELEGATE On_GetAllItemInfo_Event;
       
        public delegate void VOIDDELEGATE();
    }

    static CommonFrameManager instance = null;

    /// <summary>
    /// Creates the shared instance on the first call and returns it after that; there is no
    /// locking.
    /// </summary>
    public static CommonFrameManager Instance()
    {
        if (instance == null)
        {
            instance = new CommonFrameManager();
        }
        return instance;
    }
    public Queue<CurrentFrameInfos> currentFrameInfoQueue = new Queue<CurrentFrameInfos>();
    public CommonFrameEvent _event = new CommonFrameEvent();

    public void GetAllHero()
    {
        // Removing before adding leaves one subscription even if GetAllHero is called again before
        // a reply arrives, so each reply is handled once.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event += OnGetAllHero;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        ClientProvider.ClientAssistant.Instance().GetAllHero((uint)PlayerInfo.Instance().playerId, true);
    }

    void OnGetAllHero(bool isSuccess,byte[] _buffer)
    {
        // The handler unsubscribes itself and hides the wait circle even when the call failed; on
        // failure nothing is stored and no event fires.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllHero_Event -= OnGetAllHero;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        System.IO.MemoryStream _memStream = new System.IO.MemoryStream(_buffer);
        sysaria.getallhero_resp _resp = ProtoBuf.Serializer.Deserialize<sysaria.getallhero_resp>(_memStream);

        // Each hero's weapons and widgets are registered under its heroid, and the first entry of
        // each list becomes the current one; with an empty list the value stays 0. For example,
        // weapon ids [12, 7] add both weapons and set currentWeapon to 12.
        foreach(var _item in _resp.herolist)
        {
            int currentWeapon = 0;
            if (_item.weaponvect.Count > 0)
            {
                for (int i = 0; i < _item.weaponvect.Count; i++)
                {
                    WeaponInfo.Instance().AddWeapon((int)_item.weaponvect[i].id, (int)_item.weaponvect[i].equipid, (int)_item.weaponvect[i].level, (int)_item.heroid);
                }
                currentWeapon = (int)_item.weaponvect[0].id;//设置默认武器
            }
            int currentWidget = 0;
            if (_item.widgetvect.Count > 0)
            {
                for (int i = 0; i < _item.widgetvect.Count; i++)
                {
                    WidgetInfo.Instance().AddWidget((int)_item.widgetvect[i].id, (int)_item.widgetvect[i].widgetid, (int)_item.widgetvect[i].level, (int)_item.heroid);
                }
                currentWidget = (int)_item.widgetvect[0].id;
            }
            // isfight becomes true only when it equals 1. Heroes are stored by heroid, overwriting
            // any earlier entry, so a repeated request replaces those heroes instead of
            // duplicating them.
            DataFormat.HeroProperty pro = new DataFormat.HeroProperty((int)_item.id, (int)_item.heroid, (int)_item.herotype, (int)_item.star,
                (int)_item.rank, (int)_item.exp, (int)_item.level, (int)_item.suit_1, (int)_item.suit_2, (int)_item.suit_3, (int)_item.suit_4,
                (int)_item.suit_5, (int)_item.suit_6, _item.isfight==1, currentWeapon,currentWidget, _item.petitem,_item.skillvect);
            //得客户端先保存
            HeroInfo.Instance().heroProperDic[(int)_item.heroid] = pro;
        }

        // The flag is set before the event fires, so listeners already see it as true.
        PublicHolder.Instance.GlobalData.isGetHeroInfo = true;
        if (_event.On_GetAllHero_Event != null)
        {
            _event.On_GetAllHero_Event();
        }
    }
    /// <summary>
    /// 获取道具信息
    /// </summary>
    public void GetItemInfo()
    {
        // Uses the same unsubscribe-then-subscribe pattern as GetAllHero, so one reply triggers
        // one handler call.
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllItem_Event -= OnGetItemInfo;
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllItem_Event += OnGetItemInfo;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        ClientProvider.ClientAssistant.Instance().GetItemInfo((uint)PlayerInfo.Instance().playerId, true);
    }

    void OnGetItemInfo(bool isSuccess,byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_GetAllItem_Event -= OnGetItemInfo;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        System.IO.MemoryStream _memStream = new System.IO.MemoryStream(buffer);
        sysaria.getallitem_resp _resp = ProtoBuf.Serializer.Deserialize<sysaria.getallitem_resp>(_memStream);

        // A ret of 0 means the data is usable; any other code is shown through ShowNetMessage and
        // logged, and nothing is stored or fired.
        if (_resp.ret == 0)
        {
            // The treasure store is cleared first so it mirrors this reply, and items with a count
            // of zero or less are skipped.
            TreasureInfo.Instance().ClearTreasureInfo();
            for (int i = 0; i < _resp.itemvect.Count; i++)
            {
                if((int)_resp.itemvect[i].itemnum>0)
                    TreasureInfo.Instance().AddItem((int)_resp.itemvect[i].itemid, (int)_resp.itemvect[i].itemnum);
            }
            // Weapons and widgets here are added with 0 as the last argument instead of a hero id,
            // and their stores are not cleared first.
            for (int i = 0; i < _resp.weaponvect.Count; i++)
            {
                WeaponInfo.Instance().AddWeapon((int)_resp.weaponvect[i].id, (int)_resp.weaponvect[i].equipid, (int)_resp.weaponvect[i].level, 0);
            }

            for (int i = 0; i < _resp.widgetvect.Count; i++)
            {
                WidgetInfo.Instance().AddWidget((int)_resp.widgetvect[i].id, (int)_resp.widgetvect[i].widgetid, (int)_resp.widgetvect[i].level, 0);
            }

            PublicHolder.Instance.GlobalData.isGetItemInfo = true;
            if (_event.On_GetAllItemInfo_Event != null)
            {
                _event.On_GetAllItemInfo_Event();
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret,1f);
            Debug.Log("the error code is" + _resp.ret);
        }
    }

}

/*
 * Holds the item, hero and slot chosen for equipping in a lazily created shared instance, and
 * checks whether equipping may go ahead. OnClickEquip rejects an item whose level limit exceeds
 * the hero's level. Otherwise it reconnects to the server when isHeartBeat is false, or calls
 * OnConnect2Server_Equip(true) directly; that method only reports a failed connection.
 */
using UnityEngine;
using sysaria;
using ClientProvider;

public class EquipItemFrameManager 
{
    private static EquipItemFrameManager instance;

    public int itemID;
    public int heroID;
    public int index;
    public EquipFrameState state;

    public EquipItemFrameEvent _event = new EquipItemFrameEvent();
    public EquipItemFrameManager() { }

    public static EquipItemFrameManager Instance()
    {
        if (instance == null)
        {
            instance = new EquipItemFrameManager();
        }
        return instance;
    }

    public class EquipItemFrameEvent
    {
        public delegate void VOIDDELEGATE();

        public VOIDDELEGATE On_Equipped_Event;
    }

    /// <summary>
    /// itemID and heroID must be set before calling, and heroID must be a key of heroProperDic.
    /// </summary>
    public void OnClickEquip()
    {
        if (HeroInfo.Instance().heroProperDic[heroID].level < ItemConfig.dic[itemID].itemLimitLevel)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_dengjibuzu"), 2.0f);
            return;
        }

        if (false == PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Equip);
        }
        else
        {
            OnConnect2Server_Equip(true);
        }
    }

    private void OnConnect2Server_Equip(bool isSuccess)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---这里按理说是进不来的，如果你看到了，说明见到鬼了！！！通知我！");
        if (!isSuccess)
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    private void AfterClickEquip(bool isSuccess, byte[] _buffer)
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---~~~这里按理说是进不来的，如果你看到了，说明见到鬼了！！！通知我！");
    }
}

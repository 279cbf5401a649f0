/*
 * Holds the player's profile, score records and item pool in one shared instance. Setters store
 * profile values and raise change delegates for listeners. Buying and using endless-mode items are
 * two-step network flows: the request data is kept in fields, and the server connection is rebuilt
 * when no heartbeat runs. A reply handler is then attached, and on a successful reply the item
 * pool, TreasureInfo and listeners are updated. playerItemInfo is the per-item record holding
 * count and usage mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfo {
	#region 单例
	private static PlayerInfo instance;

	/// <summary>
	/// The instance is created on the first call, and every later call returns that same object.
	/// </summary>
	public static PlayerInfo Instance(){
		if (instance==null) {
			instance=new PlayerInfo();
		}
		return instance;
	}

    #endregion

    /// <summary>
    /// 玩家ID
    /// </summary>
    private int mPlayerId;
	/// <summary>
	/// 玩家Id
	/// </summary>
	public int playerId{
		set{
			mPlayerId = value;
		}
		get{
			return mPlayerId;
		}
	}
    /// <summary>
    /// 玩家登陆码
    /// </summary>
    private string mPlayerLoginCode;
	/// <summary>
	/// 玩家本次登陆Id，用于做登陆服务器检测
	/// </summary>
	public string playerLoginCode{
		set{
			mPlayerLoginCode = value;
		}
		get{
			return mPlayerLoginCode;
		}
	}
    /// <summary>
    /// 头像ID
    /// </summary>
    private int mHeadIconID;
	/// <summary>
	/// 当前头像ID
	/// </summary>
	public int headIconID{
		set{
			mHeadIconID = value;
		}
		get{
			return mHeadIconID;
		}
	}
    /// <summary>
    /// 头像框ID
    /// </summary>
    private int mHeadFrameID;
	/// <summary>
	/// 当前头像框ID
	/// </summary>
	public int headFrameID{
		set{
			mHeadFrameID = value;
        }
		get{
			return mHeadFrameID;
		}
	}
    /// <summary>
    /// 玩家等级
    /// </summary>
    public int playerLevel = 1;
    /// <summary>
    /// 玩家经验值
    /// </summary>
    public int playerExp;
    /// <summary>
    /// 玩家昵称
    /// </summary>
    public string playerNickname;

    /// <summary>
    /// 分数记录
    /// </summary>
    public int myBestScore;
    /// <summary>
    /// 连击记录
    /// </summary>
    public int myBestBill;
    /// <summary>
    /// 上次挑战分数
    /// </summary>
    public int lastBScore;
    /// <summary>
    /// 上次挑战连击
    /// </summary>
    public int lastBBill;
    /// <summary>
    /// 全服排行榜
    /// </summary>
    public List<sysaria.player_ulimit_billboard_data> billBoardList=new List<sysaria.player_ulimit_billboard_data>();

    #region 玩家物品池
    /// <summary>
    /// 玩家物品
    /// </summary>
    public Dictionary<int, playerItemInfo> playerItemsDic = new Dictionary<int, playerItemInfo>();
    #endregion
    #region 给玩家添加物品
    /// <summary>
    /// 给玩家添加物品
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    public void AddPlayerItem(int _itemID, int _itemCount)
    {
        // UseItemConfig must hold _itemID, because it is read before the pool. Adding a
        // random-mode item first zeroes every held random-mode item, this ID included. Holding A=1
        // and adding B=1 leaves A=0, B=1. Adding A=1 again leaves A=1, not 2.
        if (UseItemConfig.dic[_itemID].unlimitedMode == (int)UseItemUnlimitMode.RandomItem)
        {
            //如果是随机执行道具，需要先清除上一次的随机道具
            ResetRandomItemCount();
        }
        // Existing entries keep accumulating. Zeroed random entries stay in the dictionary with
        // count 0.
        if (playerItemsDic.ContainsKey(_itemID))
        {
            playerItemsDic[_itemID].itemCount += _itemCount;
        }
        else
        {
            playerItemInfo playerItem = new playerItemInfo(_itemID, _itemCount);
            playerItemsDic[_itemID] = playerItem;
        }
    }
    #endregion
    #region 重置随机道具数量
    /// <summary>
    /// 重置随机道具数量
    /// </summary>
    void ResetRandomItemCount()
    {
        // Only counts change during the loop, never keys, so the enumeration is not disturbed.
        foreach (KeyValuePair<int, playerItemInfo> kv in playerItemsDic)
        {
            if(kv.Value.itemMode == UseItemUnlimitMode.RandomItem)
            {
                kv.Value.itemCount = 0;
            }
        }
    }
    #endregion
    #region 获取当前拥有的随机道具
    /// <summary>
    /// 获取当前拥有的随机道具
    /// </summary>
    /// <returns></returns>
    public int GetCurPlayerRandomItem()
    {
        // Returns the first random-mode item with a positive count in enumeration order, or 0.
        // Zeroed entries left by ResetRandomItemCount are skipped.
        foreach (KeyValuePair<int, playerItemInfo> kv in playerItemsDic)
        {
            if (kv.Value.itemMode == UseItemUnlimitMode.RandomItem && kv.Value.itemCount > 0)
            {
                return kv.Key;
            }
        }
        return 0;
    }
    #endregion
    #region 修改玩家道具数量
    /// <summary>
    /// 修改玩家道具数量
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    public void ChangePlayerItemCount(int _itemID, int _itemCount)
    {
        // Sets an absolute count, unlike AddPlayerItem. Unknown IDs are not created, and a count
        // of 0 leaves the entry in place.
        if (playerItemsDic.ContainsKey(_itemID))
        {
            playerItemsDic[_itemID].itemCount = _itemCount;
        }
        else
        {
            Debug.LogWarning("道具不存在！请检查道具ID是否正确！道具ID： " + _itemID);
        }
    }
    #endregion
    #region 消耗玩家道具
    /// <summary>
    /// 消耗玩家道具
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    public void ConsumePlayerItem(int _itemID, int _itemCount)
    {
        if (playerItemsDic.ContainsKey(_itemID))
        {
            // A request above the held count changes nothing and only logs a warning; there is no
            // partial consume.
            if (playerItemsDic[_itemID].itemCount >= _itemCount)
            {
                playerItemsDic[_itemID].itemCount -= _itemCount;
                // Removes the entry when its count reaches zero.
                if(playerItemsDic[_itemID].itemCount <= 0)
                {
                    //道具数量为0，清除缓存
                    playerItemsDic.Remove(_itemID);
                }
            }
            else
            {
                Debug.LogWarning("道具数量不足！道具ID： " + _itemID);
            }
        }
        else
        {
            Debug.LogWarning("道具不存在！请检查道具ID是否正确！道具ID： " + _itemID);
        }
    }
    #endregion

    //玩家道具
    public delegate void INTDELEGATE(int nId);
    /// <summary>
    /// Raised only by AfterBuyEndlessItem, with the bought item ID.
    /// </summary>
    public INTDELEGATE player_Item_Change_Event = null;

    //玩家升级事件
    public delegate void VOIDDELEGATE();
    /// <summary>
    /// Raised only by SetPlayerLevel, and only when the level actually changes.
    /// </summary>
    public VOIDDELEGATE Player_Level_Change_Event = null;

    //玩家修改头像
    public VOIDDELEGATE player_Head_Icon_Change_Event=null;

    //玩家修改头像框
    public VOIDDELEGATE player_Head_Frame_Change_Event=null;

    //玩家修改昵称
    public VOIDDELEGATE player_Nick_Name_Change_Event=null;

    //使用无限模式道具成功
    public VOIDDELEGATE player_Use_Endless_Item_Network_Event=null;

    #region 购买无尽模式道具
    /// <summary>
    /// 购买无尽模式道具
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    int sentItemID = 0;
    /// <summary>
    /// These fields carry the request into OnConnected_BuyEndlessItem, whose bool-only signature
    /// cannot take it. A second call before the first one sends overwrites them.
    /// </summary>
    int sentItemCount = 0;
    public void BuyEndlessItem(int _itemID,int _itemCount)
    {
        sentItemID = _itemID;
        sentItemCount = _itemCount;
        // Without a running heartbeat, the connection is rebuilt first and sending waits for the
        // callback. Otherwise the send happens right away in this call.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_BuyEndlessItem);
        }
        else
        {
            OnConnected_BuyEndlessItem(true);
        }
    }
    void OnConnected_BuyEndlessItem(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // Detaching from Connect2Server_Event first keeps a later connect event from sending the
        // purchase again.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_BuyEndlessItem;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // Removing before adding leaves exactly one subscription, so repeated buys do not
            // handle one reply twice. The wait circle shown below is hidden again in the reply
            // handler.
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Buy_Item_Event -= AfterBuyEndlessItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Buy_Item_Event += AfterBuyEndlessItem;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().EndlessBuyItem((uint)PlayerInfo.Instance().playerId, (uint)sentItemID, (uint)sentItemCount, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    void AfterBuyEndlessItem(bool isSuccess,byte[] _buffer)
    {
        // The handler detaches itself on every reply, successful or not, so each request is
        // handled once.
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Buy_Item_Event -= AfterBuyEndlessItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess) return;

        System.IO.MemoryStream ms = new System.IO.MemoryStream(_buffer);
        sysaria.player_ulimit_rungun_buyitem_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_ulimit_rungun_buyitem_resp>(ms);
        if (resp.ret == 0)
        {
            // Adds exactly one of the server's itemid, whatever sentItemCount was, then notifies
            // listeners with that ID. A nonzero ret is passed to ShowNetMessage as the code.
            AddPlayerItem((int)resp.itemid, 1);
            if (player_Item_Change_Event != null)
            {
                player_Item_Change_Event((int)resp.itemid);
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
        }
    }
    #endregion

    #region 使用无尽模式道具
    /// <summary>
    /// 使用无尽模式道具
    /// </summary>
    public List<sysaria.player_ulimit_item_info_data> sentItemList = new List<sysaria.player_ulimit_item_info_data>();
    public void UseEndlessItem(List<sysaria.player_ulimit_item_info_data> _sentItemList)
    {
        // Copies the caller's list, so later changes to it do not alter what is sent.
        sentItemList.Clear();
        sentItemList.AddRange(_sentItemList);
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_UseEndlessItem);
        }
        else
        {
            OnConnected_UseEndlessItem(true);
        }
    }
    void OnConnected_UseEndlessItem(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // Follows the same detach, heartbeat and single-subscription steps as the purchase flow.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_UseEndlessItem;
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Use_Item_Event -= AfterUseEndlessItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Use_Item_Event += AfterUseEndlessItem;
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().EndlessUseItem((uint)PlayerInfo.Instance().playerId, sentItemList, true);
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
        }
    }
    void AfterUseEndlessItem(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Use_Item_Event -= AfterUseEndlessItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess) return;

        System.IO.MemoryStream ms = new System.IO.MemoryStream(_buffer);
        sysaria.player_ulimit_useitem_rungun_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_ulimit_useitem_rungun_resp>(ms);
        if (resp.ret == 0)
        {
            // Server counts are absolute and go through ChangePlayerItemCount, so IDs not already
            // in the pool are skipped with a warning. subitemvect entries are deducted from
            // TreasureInfo, then listeners are notified once.
            for(int i=0;i< resp.uitemvect.Count; i++)
            {
                ChangePlayerItemCount((int)resp.uitemvect[i].itemid, (int)resp.uitemvect[i].num);
            }
            for(int i=0;i< resp.subitemvect.Count; i++)
            {
                TreasureInfo.Instance().ConsumeItem((int)resp.subitemvect[i].itemid, (int)resp.subitemvect[i].itemnum);
            }
            if (player_Use_Endless_Item_Network_Event != null)
            {
                player_Use_Endless_Item_Network_Event();
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
        }
    }
    #endregion

    #region 玩家ID
    /// <summary>
    /// 设置服务器返回的playerId
    /// </summary>
    /// <param name="_playerID"></param>
    public void SetPlayerID(int _playerID)
    {
        playerId = _playerID;
    }
    #endregion
    /// <summary>
    /// 玩家LoginCode
    /// </summary>
    /// <param name="_loginCode"></param>
    public void SetPlayerLoginCode(string _loginCode)
    {
        playerLoginCode = _loginCode;
    }
    /// <summary>
    /// 玩家头像ID
    /// </summary>
    /// <param name="_iconID"></param>
    public void SetPlayerHeadIconID(int _iconID)
    {
        // Non-positive IDs fall back to 1. The change event fires even when the ID is unchanged.
        if(_iconID > 0)
        {
            headIconID = _iconID;
        }
        else
        {
            headIconID = 1;
        }
		if (player_Head_Icon_Change_Event != null) {
			player_Head_Icon_Change_Event();
		}
    }
    /// <summary>
    /// 玩家头像框ID
    /// </summary>
    /// <param name="_frameID"></param>
    public void SetPlayerHeadFrameID(int _frameID)
    {
        // Non-positive frame IDs fall back to 1, and the event always fires.
        if (_frameID > 0)
        {
            headFrameID = _frameID;
        }
        else
        {
            headFrameID = 1;
        }
		if (player_Head_Frame_Change_Event != null) {
			player_Head_Frame_Change_Event();
		}
    }
    /// <summary>
    /// 玩家等级
    /// </summary>
    /// <param name="_playerLevel"></param>
    public void SetPlayerLevel(int _playerLevel)
    {
        // The event fires only on an actual change, so setting the starting level of 1 raises
        // nothing.
        if (playerLevel != _playerLevel)
        {
            playerLevel = _playerLevel;
			if (Player_Level_Change_Event != null) {
				Player_Level_Change_Event();
			}
        }
    }
    /// <summary>
    /// 玩家经验值
    /// </summary>
    /// <param name="_playerExp"></param>
    public void SetPlayerExp(int _playerExp)
    {
        // Experience changes raise no event.
        playerExp = _playerExp;
    }
    /// <summary>
    /// 玩家昵称
    /// </summary>
    /// <param name="_nickname"></param>
    public void SetPlayerNickName(string _nickname)
    {
        playerNickname = _nickname;
		// The nickname event fires on every call, even when the name is the same.
		if (player_Nick_Name_Change_Event != null) {
			player_Nick_Name_Change_Event();
		}
    }
}
public class playerItemInfo
{
    private int _itemCount;

    public playerItemInfo(int _itemID, int _itemCount)
    {
        itemID = _itemID;
        itemCount = _itemCount;
        // itemMode is set only when UseItemConfig has the ID. Otherwise it keeps the enum's
        // default, which ResetRandomItemCount and GetCurPlayerRandomItem compare against
        // RandomItem.
        if (UseItemConfig.dic.ContainsKey(_itemID))
        {
            itemMode = (UseItemUnlimitMode)UseItemConfig.dic[_itemID].unlimitedMode;
        }
    }

    /// <summary>
    /// 道具ID
    /// </summary>
    public int itemID;
    /// <summary>
    /// 道具数量
    /// </summary>
    public int itemCount
    {
        get { return _itemCount; }
        set {
            // The setter stores the assigned value as is.
            _itemCount = value;
        }
    }

    /// <summary>
    /// 道具类型
    /// </summary>
    public UseItemUnlimitMode itemMode;

    /// <summary>
    /// 是否自动使用
    /// </summary>
    public bool isAutoUse=true;
}

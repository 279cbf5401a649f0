/*
 * Keeps the player's item counts by category and syncs item use, sale and server item pushes. Ids
 * below the member count of BankItemID are bank resources held by BankInfo. Other ids are sorted
 * by FindItemTypeByID into equipment, soul stone, invisible or consume dictionaries, whose helpers
 * raise GlobalDelegate change and delete events. PlayerUseItem and PlayerSellItem store the item,
 * reconnect if no heartbeat runs, send a request, and on success consume the item and raise
 * _event. Instance() also hooks weapon, widget and pet/hero pushes that fill WeaponInfo,
 * WidgetInfo, PetInfo and HeroInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;
using sysaria;

public class TreasureInfo
{
	/// <summary>
	/// Created on the first Instance() call; the constructor is private, so this is the only copy.
	/// </summary>
	private static TreasureInfo instance;
	/// <summary>
	/// Per-category maps from item id to count; consuming removes an entry when its count falls to
	/// zero or below.
	/// </summary>
	public Dictionary<int, int> weaponDic = new Dictionary<int, int>();		// 武器
	public Dictionary<int, int> equipmentDic = new Dictionary<int, int>();	// 装备
	public Dictionary<int, int> widgetDic = new Dictionary<int, int>();		// 卡片
	public Dictionary<int, int> soulStoneDic = new Dictionary<int, int>();	// 宠物蛋
	public Dictionary<int, int> consumeDic = new Dictionary<int, int>();	// 道具
	public Dictionary<int, int> invisibalDic = new Dictionary<int, int>();	// 隐身道具

    /// <summary>
    /// 玩家使用道具事件
    /// </summary>
	public TreasureEvent _event = new TreasureEvent();
	public class TreasureEvent
	{
        /// <summary>
        /// 增加道具委托
        /// </summary>
        public delegate void INTDELEGATE(int _itemID);
		public INTDELEGATE Add_Item_Event;
        /// <summary>
        /// 使用道具，委托
        /// </summary>
        public INTDELEGATE Player_Use_Item_Network_Event;
        /// <summary>
        /// 出售道具，委托
        /// </summary>
        public INTDELEGATE Player_Sell_Item_Network_Event;
	}

	/// <summary>
	/// Request arguments held between PlayerUseItem or PlayerSellItem and its connection callback;
	/// a later call overwrites them.
	/// </summary>
	private int sentItemID;
	private int sentItemNum;
	/// <summary>
	/// The NetWorkCallBack that last received the push handlers, compared by reference.
	/// </summary>
	private static NetWorkCallBack subscribedTo;
	private TreasureInfo() { }
	/// <summary>
	/// Subscribes to the holder's network callbacks, and again to the new NetWorkCallBack that a
	/// switch of account makes.
	/// </summary>
	public static TreasureInfo Instance()
	{
		if (instance == null)
		{
			instance = new TreasureInfo();
		}
		// Until PublicHolder has a NetWorkCallBack no handlers are attached. The first call after
		// that attaches them, and later calls attach nothing until the object changes.
		if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != null && PublicHolder.Instance.NetWorkCallBack != subscribedTo)
		{
			subscribedTo = PublicHolder.Instance.NetWorkCallBack;
			subscribedTo.Callback_Use_Item_Weapon_Back_Event += instance.AfterAddWeaponByPiece;
			subscribedTo.Callback_Use_Item_Widget_Back_Event += instance.AfterAddWidgetByPiece;
			subscribedTo.Callback_AddPetOrHeroOrSthNtf += instance.NetWorkCallBack_Callback_AddPetOrHeroOrSthNtf;
		}
		return instance;
	}
	/// <summary>
	/// The finalizer detaches the three push handlers from the current holder's NetWorkCallBack.
	/// </summary>
	~TreasureInfo()
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Use_Item_Weapon_Back_Event -= AfterAddWeaponByPiece;
		PublicHolder.Instance.NetWorkCallBack.Callback_Use_Item_Widget_Back_Event -= AfterAddWidgetByPiece;
		PublicHolder.Instance.NetWorkCallBack.Callback_AddPetOrHeroOrSthNtf -= NetWorkCallBack_Callback_AddPetOrHeroOrSthNtf;
	}

	#region 装备道具操作
	/// <summary>  增加装备 </summary>
	private void AddEquipment(int _equipmentID, int _amount)
	{
		// A new id starts at _amount and a known one accumulates: adding 3 then 2 gives 5. The
		// change event fires on each call when subscribed.
		if (!equipmentDic.ContainsKey(_equipmentID))
		{
			equipmentDic[_equipmentID] = _amount;
		}
		else
		{
			equipmentDic[_equipmentID] = equipmentDic[_equipmentID] + _amount;
		}
		
		if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
		{
			GlobalDelegate.Instacne().Change_Item_Count_Event(_equipmentID);
		}
	}
	/// <summary>  消耗装备 </summary>
	public void ConsumeEquipment(int _equipmentID, int _amount)
	{
		// An id not held is ignored without events. Reaching zero or below removes the entry and
		// fires Delete_Item_Event before Change_Item_Count_Event. For example, holding 5 and
		// consuming 7 gives -2, so the id is removed.
		if (equipmentDic.ContainsKey(_equipmentID))
		{
			equipmentDic[_equipmentID] = equipmentDic[_equipmentID] - _amount;
			if (equipmentDic[_equipmentID] <= 0)
			{
				equipmentDic.Remove(_equipmentID);
				if (GlobalDelegate.Instacne().Delete_Item_Event != null)
				{
					GlobalDelegate.Instacne().Delete_Item_Event(_equipmentID, ItemType.EQUIPMENT);
				}
			}
			if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
			{
				GlobalDelegate.Instacne().Change_Item_Count_Event(_equipmentID);
			}
		}
	}
	#endregion

	#region 灵魂石操作
	/// <summary> 增加灵魂石 </summary>
	private void AddSoulStone(int _soulStoneID, int _amount)
	{
		if (!soulStoneDic.ContainsKey(_soulStoneID))
		{
			soulStoneDic[_soulStoneID] = _amount;
		}
		else
		{
			soulStoneDic[_soulStoneID] = soulStoneDic[_soulStoneID] + _amount;
		}

		if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
		{
			GlobalDelegate.Instacne().Change_Item_Count_Event(_soulStoneID);
		}
	}
	/// <summary> 消耗灵魂石 </summary>
	private void ConsumeSoulStone(int _soulStoneID, int _amount)
	{
		if (soulStoneDic.ContainsKey(_soulStoneID))
		{
			soulStoneDic[_soulStoneID] = soulStoneDic[_soulStoneID] - _amount;
			if (soulStoneDic[_soulStoneID] <= 0)
			{
				soulStoneDic.Remove(_soulStoneID);
                if (GlobalDelegate.Instacne().Delete_Item_Event != null)
                {
                    // Listener exceptions are logged and dropped here, so a throwing delete
                    // handler still lets the count-change event run.
                    try
                    {
                        GlobalDelegate.Instacne().Delete_Item_Event(_soulStoneID, ItemType.SOULSTONE);
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.Message + e.StackTrace);
                    }
                }
            }
			if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
			{
                try
                {
				    GlobalDelegate.Instacne().Change_Item_Count_Event(_soulStoneID);
			    }
			    catch (Exception e)
			    {
				    Debug.Log(e.Message + e.StackTrace);
			    }
            }
		}
	}
	#endregion

	#region 道具操作
	/// <summary> 增加道具 </summary>
	private void AddConsume(int _consumeID, int _amount)
	{
		// Ids under the member count of BankItemID are bank resources. With five members, ids 0 to
		// 4 go to BankInfo and raise no item event from here.
		if (_consumeID < ToolsUseful.GetEnumLength(typeof(BankItemID)))
		{
			BankInfo.Instance().AddResource(_consumeID, _amount);
			return;
		}
		if (!consumeDic.ContainsKey(_consumeID))
		{
			consumeDic[_consumeID] = _amount;
		}
		else
		{
			consumeDic[_consumeID] = consumeDic[_consumeID] + _amount;
		}
		
		if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
		{
			GlobalDelegate.Instacne().Change_Item_Count_Event(_consumeID);
		}
	}
	/// <summary> 消耗道具 </summary>
	private void ConsumeConsume(int _consumeID, int _amount)
	{
		if (_consumeID < ToolsUseful.GetEnumLength(typeof(BankItemID)))
		{
			// Bank resources are consumed by adding the negated amount.
			BankInfo.Instance().AddResource(_consumeID, -_amount);
			return;
		}
		if (consumeDic.ContainsKey(_consumeID))
		{
			// Same rule as equipment: an unknown id is ignored, and zero or below removes the
			// entry with a delete event.
			consumeDic[_consumeID] = consumeDic[_consumeID] - _amount;
			if (consumeDic[_consumeID] <= 0)
			{
				consumeDic.Remove(_consumeID);
				if (GlobalDelegate.Instacne().Delete_Item_Event != null)
				{
					GlobalDelegate.Instacne().Delete_Item_Event(_consumeID,ItemType.CONSUME);
				}
			}
			if (GlobalDelegate.Instacne().Change_Item_Count_Event != null)
			{
				GlobalDelegate.Instacne().Change_Item_Count_Event(_consumeID);
			}
		}
	}
	#endregion

	#region 隐身道具操作
	/// <summary>
	/// 增加隐身道具
	/// </summary>
	/// <param name="_invisibleID">Invisible identifier.</param>
	/// <param name="_amount">Amount.</param>
	private void AddInvisible(int _invisibleID,int _amount)
	{
		// Invisible items update only their dictionary and raise no GlobalDelegate event.
		if (!invisibalDic.ContainsKey(_invisibleID))
		{
			invisibalDic[_invisibleID] = _amount;
		}
		else
		{
			invisibalDic[_invisibleID] = invisibalDic[_invisibleID] + _amount;
		}
	}
	#endregion

	public void AddItem(int _itemID, int _itemCount)
	{
		// Dispatch follows FindItemTypeByID. Anything not equipment, soul stone or invisible, bank
		// resources included, goes to AddConsume. Add_Item_Event fires afterwards in each case
		// when subscribed.
		ItemType itemType = FindItemTypeByID(_itemID);
		if (itemType == ItemType.EQUIPMENT)
		{
			AddEquipment(_itemID, _itemCount);
		}
		else if (itemType == ItemType.SOULSTONE)
		{
			AddSoulStone(_itemID, _itemCount);
		}
		else if(itemType == ItemType.INVISIBLE)
		{
			AddInvisible(_itemID, _itemCount);
		}
		else
		{
			AddConsume(_itemID, _itemCount);
		}

        if (_event.Add_Item_Event != null)
		{
			_event.Add_Item_Event(_itemID);
		}
	}
	//消耗道具重载函数，外面不知道道具类型是谁的时候请调用本方法
	public void ConsumeItem(int _itemID, int _itemCount)
	{
		// The type comes from ItemConfig through FindItemTypeByID.
		ConsumeItem (_itemID, _itemCount, FindItemTypeByID (_itemID));
	}
	/// <summary>
	/// The INVISIBLE type is taken from invisibalDic. Add_Item_Event is raised for consumption
	/// as well.
	/// </summary>
	public void ConsumeItem(int _itemID, int _itemCount, ItemType itemType)
	{
		if (itemType == ItemType.EQUIPMENT)
		{
			ConsumeEquipment(_itemID, _itemCount);
		}
		else if (itemType == ItemType.SOULSTONE)
		{
			ConsumeSoulStone(_itemID, _itemCount);
		}
		else if (itemType == ItemType.INVISIBLE)
		{
			// Invisible items are handled inline, with the same removal at zero or below but no
			// GlobalDelegate event.
			if (invisibalDic.ContainsKey(_itemID))
			{
				invisibalDic[_itemID] = invisibalDic[_itemID] - _itemCount;
				if (invisibalDic[_itemID] <= 0)
				{
					invisibalDic.Remove(_itemID);
				}
			}
		}
		else
		{
			ConsumeConsume(_itemID, _itemCount);
		}

        if (_event.Add_Item_Event != null)
		{
			_event.Add_Item_Event(_itemID);
		}
	}

    /// <summary>
    /// 查找道具的类型通过id
    /// </summary>
    /// <returns>The item type by identifier.</returns>
    /// <param name="_itemID">道具ID.</param>
	public ItemType FindItemTypeByID(int _itemID)
	{
		// Bank ids are CONSUME. For configured items, itemType 1 or 5 is EQUIPMENT, 2 is
		// SOULSTONE, 4 is INVISIBLE, and 6 or 7 is CONSUME. Any other value, such as 3, is
		// INVISIBLE. Ids missing from ItemConfig are EQUIPMENT.
		if (_itemID < ToolsUseful.GetEnumLength(typeof(BankItemID))) 
		{
			return ItemType.CONSUME;
		}

		if (ItemConfig.dic.ContainsKey(_itemID))
		{
			if (ItemConfig.dic[_itemID].itemType == 1 || ItemConfig.dic[_itemID].itemType == 5)
            {
                return ItemType.EQUIPMENT;
            } else if (ItemConfig.dic[_itemID].itemType == 2)
            {
                return ItemType.SOULSTONE;
            }
            else if (ItemConfig.dic[_itemID].itemType == 4)
            {
                return ItemType.INVISIBLE;
            }
            else if (ItemConfig.dic[_itemID].itemType == 6 || ItemConfig.dic[_itemID].itemType == 7)
            {
                return ItemType.CONSUME;
            }
            else
			{
				return ItemType.INVISIBLE;
			}
		}
		
		return ItemType.EQUIPMENT;
	}
	
	/// <summary>
	/// 获取某个道具的数量
	/// </summary>
	/// <returns>The item count.</returns>
	/// <param name="_itemID">Item identifier.</param>
	public int GetItemCount(int _itemID)
	{
		// Bank ids are read from BankInfo. Other ids are looked up in the dictionary of their
		// type, and an id not held counts as 0.
		if (_itemID < ToolsUseful.GetEnumLength(typeof(BankItemID)))
		{
			return BankInfo.Instance().GetReourceValueByID(_itemID);
		}
		
		ItemType itemType = FindItemTypeByID(_itemID);
		
		Dictionary<int, int> dic = null;
		switch (itemType)
		{
		case ItemType.CONSUME:
			dic = consumeDic;
			break;
		case ItemType.EQUIPMENT:
			dic = equipmentDic;
			break;
		case ItemType.SOULSTONE:
			dic = soulStoneDic;
			break;
		case ItemType.INVISIBLE:
			dic = invisibalDic;
			break;
		}
		
		if (dic == null)
		{
			return 0;
		}
		
		if (!dic.ContainsKey(_itemID))
		{
			return 0;
		}
		
		return dic[_itemID];
	}
	
	/// <summary>
	/// 重置某个道具的数量
	/// </summary>
	/// <param name="_itemID"></param>
	/// <param name="_nCount"></param>
	public void ResetItemCount(int _itemID,int _nCount)
	{
		if (_itemID < ToolsUseful.GetEnumLength(typeof(BankItemID))) 
		{
			BankInfo.Instance().ResetResource(_itemID, _nCount);
			return;
		}
		
		ItemType itemType = FindItemTypeByID(_itemID);
		
		Dictionary<int, int> dic = null;
		switch (itemType)
		{
		case ItemType.CONSUME:
			dic = consumeDic;
			break;
		case ItemType.EQUIPMENT:
			dic = equipmentDic;
			break;
		case ItemType.SOULSTONE:
			dic = soulStoneDic;
			break;
		case ItemType.INVISIBLE:
			dic = invisibalDic;
			break;
		}
		
		if (dic == null)
		{
			return;
		}
		
		// Only ids already held are overwritten; an id not held is not added, and no item event
		// fires.
		if (!dic.ContainsKey(_itemID))
		{
			return;
		}
		dic[_itemID] = _nCount;
	}
	
	/// <summary>
	/// 清除背包信息
	/// </summary>
	public void ClearTreasureInfo()
	{
		// Only the four category dictionaries are emptied; bank resources in BankInfo are
		// untouched.
		equipmentDic.Clear();
		consumeDic.Clear();
		soulStoneDic.Clear();
		invisibalDic.Clear();
	}

	public void PlayerUseItem(int _itemID, int _itemNum)
	{
		// Stored because the connection callback receives only a success flag.
		sentItemID = _itemID;
		sentItemNum = _itemNum;

        // With no heartbeat, the server is reconnected first and the request goes out from the
        // callback. Otherwise the callback runs at once with success.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_PlayerUseItem);
		}
		else
		{
			OnConnected_PlayerUseItem(true);
		}
	}

	private void OnConnected_PlayerUseItem(bool isSuccess)
	{
		// The wait circle is hidden on both outcomes, then the request below shows it again until
		// AfterPlayerUseItem hides it.
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_PlayerUseItem;

		if (isSuccess)
		{
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}


            // Remove-then-add keeps one response handler, and AfterPlayerUseItem removes it again
            // when the reply arrives.
            PublicHolder.Instance.NetWorkCallBack.Callback_Player_Use_Item_Event -= AfterPlayerUseItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_Player_Use_Item_Event += AfterPlayerUseItem;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().Player_Use_Item_Req((uint)PlayerInfo.Instance().playerId, (uint)sentItemID, (uint)sentItemNum, true);
		}
		else
		{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
		}
	}

	private void AfterPlayerUseItem(bool isSuccess, byte[] _buffer)
	{
        PublicHolder.Instance.NetWorkCallBack.Callback_Player_Use_Item_Event -= AfterPlayerUseItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		// A failed reply only hides the wait circle and changes no count.
		if (!isSuccess)
		{
			return;
		}
		
		MemoryStream _temp = new MemoryStream(_buffer);
		player_use_item_action_resp result = Serializer.Deserialize<player_use_item_action_resp>(_temp);
		// A ret of 0 is success; any other value is passed to ShowNetMessage.
		if (result.ret == 0)
		{
			// Both ItemConfig and ActionConfig must hold the returned ids. Action type 6 also
			// records the recipe given by actionParam1.
			int actionID = ItemConfig.dic[(int)result.itemid].itemActionId;
			int actionType = ActionConfig.dic[actionID].actionType;

			if (actionType == 6)//建造图纸
			{
				MakeItemBuildingManager.Instance().AddRememberRecipe(ActionConfig.dic[actionID].actionParam1);
			}
			
			// The server's item id and count are used, not the stored request. The item is
			// consumed as CONSUME whatever its configured type, so bank ids go to BankInfo and
			// others to consumeDic.
			ConsumeItem((int)result.itemid, (int)result.num, ItemType.CONSUME);
            if (_event.Player_Use_Item_Network_Event != null)
            {
                _event.Player_Use_Item_Network_Event((int)result.itemid);
            }
		}
		else
		{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(result.ret, 2.0f);
		}
	}

	public void AddWeaponByPiece()
	{
	}
	/// <summary>
	/// 武器背包增加武器返回,添加武器操作
	/// </summary>
	/// <param name="isSuccess"></param>
	/// <param name="_buffer"></param>
	private void AfterAddWeaponByPiece(bool isSuccess, byte[] _buffer)
	{
		if (!isSuccess)
		{
			return;
		}
		MemoryStream _temp = new MemoryStream(_buffer);
		player_user_add_weapon_resp result = Serializer.Deserialize<player_user_add_weapon_resp>(_temp);
		// Each added weapon goes to WeaponInfo with 0 as the last argument, where the hero push
		// passes the hero id.
		for(int i = 0; i < result.addvect.Count; i++)
		{
            WeaponInfo.Instance().AddWeapon((int)result.addvect[i].id, (int)result.addvect[i].equipid, (int)result.addvect[i].level, 0);
		}
	}
	
	private void NetWorkCallBack_Callback_AddPetOrHeroOrSthNtf(bool isSuccess, byte[] _buffer)
	{
		if (!isSuccess)
		{
			return;
		}
		
		MemoryStream _temp = new MemoryStream(_buffer);
		player_add_wp_wd_pet_hero_notify result = Serializer.Deserialize<player_add_wp_wd_pet_hero_notify>(_temp);

        // Pets are added first, then for each hero its weapons and widgets, tagged with that hero
        // id.
        for (int j = 0; j < result.petitem.Count; j++)
        {
            sysaria.user_pet_info_item petInfoTmp = result.petitem[j];
			PetInfo.Instance().AddPet((int)petInfoTmp.petid, (int)petInfoTmp.rank, (int)petInfoTmp.star, 
			                          (int)petInfoTmp.level, (int)petInfoTmp.suit_1, (int)petInfoTmp.suit_2, 
			                          (int)petInfoTmp.suit_3, (int)petInfoTmp.suit_4, (int)petInfoTmp.heroid);
		}
        foreach (sysaria.getallhero_item it in result.herovect)
        {
            int weaponID = 0;
            if (it.weaponvect.Count > 0)
            {
                for (int i = 0; i < it.weaponvect.Count; i++)
                {
                    WeaponInfo.Instance().AddWeapon((int)it.weaponvect[i].id, (int)it.weaponvect[i].equipid, (int)it.weaponvect[i].level, (int)it.heroid);
                }

                // The first weapon and widget become the hero's weaponID and widgetID; a hero with
                // none gets 0.
                weaponID = (int)it.weaponvect[0].id;
            }
            int widgetID = 0;
            if (it.widgetvect.Count > 0)
            {
                for (int i = 0; i < it.widgetvect.Count; i++)
                {
                    WidgetInfo.Instance().AddWidget((int)it.widgetvect[i].id, (int)it.widgetvect[i].widgetid, (int)it.widgetvect[i].level, (int)it.heroid);
                }

                widgetID = (int)it.widgetvect[0].id;
            }

			// An isfight of 1 becomes true and any other value false; the pet items and skills are
			// passed as received.
			DataFormat.HeroProperty hero = new DataFormat.HeroProperty((int)it.id, (int)it.heroid, (int)it.herotype, (int)it.star, 
				                               (int)it.rank, (int)it.exp, (int)it.level, (int)it.suit_1, 
				                               (int)it.suit_2, (int)it.suit_3, (int)it.suit_4, (int)it.suit_5, 
				                               (int)it.suit_6, it.isfight == 1 ? true : false, weaponID, widgetID, 
				                               it.petitem, it.skillvect);
			// The hero record replaces any existing entry with the same heroid.
			HeroInfo.Instance().heroProperDic[(int)it.heroid] = hero;
        }
	}
	public void AddWidgetByPiece()
	{
	}
	private void AfterAddWidgetByPiece(bool isSuccess, byte[] _buffer)
	{
		if (!isSuccess)
		{
			return;
		}
		MemoryStream _temp = new MemoryStream(_buffer);
		player_user_add_widget_resp result = Serializer.Deserialize<player_user_add_widget_resp>(_temp);
		
		for (int j = 0; j < result.addvect.Count; j++)
		{
            // Widgets added from this response get 0 as the last argument, like weapons added from
            // pieces.
            WidgetInfo.Instance().AddWidget((int)result.addvect[j].id, (int)result.addvect[j].widgetid, (int)result.addvect[j].level, 0);
        }
	}

	public void PlayerSellItem(int _itemID, int _itemNum)
	{
		sentItemID = _itemID;
		sentItemNum = _itemNum;
		
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnected_PlayerSellItem);
		}
		else
		{
			OnConnected_PlayerSellItem(true);
		}
	}
	
	private void OnConnected_PlayerSellItem(bool isSuccess)
	{
        // Same flow as OnConnected_PlayerUseItem, with the sell request and handler.
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_PlayerSellItem;
		
		if (isSuccess)
		{
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
            PublicHolder.Instance.NetWorkCallBack.Callback_Player_Sell_Item_Event -= AfterPlayerSellItem;
            PublicHolder.Instance.NetWorkCallBack.Callback_Player_Sell_Item_Event += AfterPlayerSellItem;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().Player_Sell_Item_Req((uint)PlayerInfo.Instance().playerId, (uint)sentItemID, (uint)sentItemNum, true);
		}
		else
		{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
		}
	}
	
	private void AfterPlayerSellItem(bool isSuccess, byte[] _buffer)
	{
        // The handler detaches on every reply, so each request gets one response.
        PublicHolder.Instance.NetWorkCallBack.Callback_Player_Sell_Item_Event -= AfterPlayerSellItem;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		if (!isSuccess)
		{
			return;
		}
		
		MemoryStream _temp = new MemoryStream(_buffer);
		player_sell_item_resp result = Serializer.Deserialize<player_sell_item_resp>(_temp);
		
		if (result.ret == 0)
		{
			// Unlike use, a sale resolves the configured item type before consuming.
			ItemType itemType = FindItemTypeByID((int)result.itemid);
			ConsumeItem((int)result.itemid, (int)result.itemnum, itemType);
			// The bank resource is set to the absolute count the server returns, not increased by
			// the sale.
			BankInfo.Instance().ResetResource((int)result.restype, (int)result.rescount);
            if (_event.Player_Sell_Item_Network_Event != null)
            {
                _event.Player_Sell_Item_Network_Event((int)result.itemid);
            }
		}
		else
		{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(result.ret, 2.0f);
		}
	}
}

/*
 * Holds the player's pets as a process-wide singleton, changes them locally, and runs their server
 * requests for listing, activation, rank, star, level, equipment and hero carry. Each Req_ method
 * keeps its argument in a field, reconnects if the heartbeat is down, and then subscribes a
 * one-shot reply handler and sends the request. Each reply handler unsubscribes itself, hides the
 * wait circle, and decodes a protobuf reply. On success it calls the matching Change or Add
 * method, which updates petInfoDic, recalculates attributes and raises PetInfoEvent delegates. Bag
 * items and gold are updated from the reply as well.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class PetInfo : PetInfoBase {

    private static PetInfo instance = null;

    /// <summary>
    /// Holds the delegate hooks that UI code sets to hear about pet changes. Every call site checks
    /// for null before invoking. The Before delegates fire while the pet still has its old value,
    /// and the plain delegates fire after the new value and its attributes are in place.
    /// </summary>
    public class PetInfoEvent{
        public delegate void VOIDDELEGATE();
        public delegate void INTDELEGATE(int petID);
        public delegate void INTLISTDELEGATE(int petID, List<int> ids);

        public VOIDDELEGATE Pet_GainList_Event = null;
        public INTDELEGATE Pet_Add_Event = null;
        public INTDELEGATE Pet_Level_Change_Before_Event = null;
        public INTDELEGATE Pet_Level_Change_Event = null;
        public INTDELEGATE Pet_Rank_Change_Before_Event = null;
        public INTDELEGATE Pet_Rank_Change_Event = null;
        public INTDELEGATE Pet_Star_Change_Before_Event = null;
        public INTDELEGATE Pet_Star_Change_Event = null;
        public INTDELEGATE Pet_Equip_Change_Before_Event = null;
        /// <summary>
        /// Receives the pet id and the nonzero item ids that were not equipped before the change.
        /// </summary>
        public INTLISTDELEGATE Pet_Equip_Change_Event = null;
        public INTDELEGATE Pet_Actived_Event = null;
        /// <summary>
        /// Fires once for each pet whose carrying hero is set or cleared, including when the pet is
        /// unknown.
        /// </summary>
        public INTDELEGATE Pet_Changed_Owner = null;
        /// <summary>
        /// Fires once after a carry reply has updated both the pet that is put on and the pet that
        /// is taken off.
        /// </summary>
        public VOIDDELEGATE Pet_Changeed_Owner_Network_Event = null;
    }

	public PetInfoEvent _event = new PetInfoEvent();

	/// <summary>
	/// Set to true only after a pet-list reply has been loaded, and reset to false by Instance when
	/// the callback holder changes.
	/// </summary>
	public bool isGetPetInfo = false;
    public bool _bIsSendReqGainPetList = false;

    private static NetWorkCallBack cachedFor;
    /// <summary>
    /// Created lazily on the first call, and the same instance is returned afterwards. OnActived
    /// reads the static field directly, so it relies on this having run. The new NetWorkCallBack
    /// that a switch of account makes drops the last account's pets, to be asked for again.
    /// </summary>
    public static PetInfo Instance() {
        if (instance == null)
            instance = new PetInfo();
        if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != cachedFor) {
            cachedFor = PublicHolder.Instance.NetWorkCallBack;
            instance.ClearInfo();
            instance.isGetPetInfo = instance._bIsSendReqGainPetList = false;
        }
        return instance;
    }
    public PetInfo()
        : base() { }

    /**
     * @brief       查询宠物装备的道具状态
     *      
     * @access      [public] 
     * @param       int petId 宠物ID
     * @exception   none
     **/
    public List<PetAdvanceItemInfo> CheckPetAdvanceItem(int petId)
    {
        // A non-null array means the pet was found in both PetConfig.dic and petInfoDic, so the
        // petInfoDic lookups below find it.
        int[] itemIds = GetWillEquipIds(petId);
        List<PetAdvanceItemInfo> returnList = new List<PetAdvanceItemInfo>();
        if(itemIds == null || itemIds.Length == 0)
        {
            return returnList;
        }

        for (int i = 0; i < itemIds.Length; i++)
        {
            PetAdvanceItemInfo advanceItemInfo = new PetAdvanceItemInfo();
            advanceItemInfo.itemID = itemIds[i];
            // The checks run in order: items already equipped on the pet come first, then items
            // missing from the bag, and only then the level limit. An item the pet wears therefore
            // reads Equiped even when the bag holds none of it.
            if (petInfoDic[petId].IsEquiped(itemIds[i]))
            {
                advanceItemInfo.state = SingleEquipItem.EquipItemState.Equiped;
            }
            else if (TreasureInfo.Instance().GetItemCount(itemIds[i]) <= 0)
            {
                advanceItemInfo.state = SingleEquipItem.EquipItemState.NoHave;
            }
            else
            {
                //可以穿戴装备
                ItemConfig itemConfig = ItemConfig.dic[itemIds[i]];
                //验证穿戴装备等级限制
                if (petInfoDic[petId].petLevel >= itemConfig.itemLimitLevel)
                    advanceItemInfo.state = SingleEquipItem.EquipItemState.CanEquip;
                else
                    advanceItemInfo.state = SingleEquipItem.EquipItemState.CanNotEquip;
            }
            returnList.Add(advanceItemInfo);
        }
        return returnList;
    }

    public override bool AddPet(int _petID, int _petRank, int _petStar, int _petLevel, int _equipItem1, int _equipItem2, int _equipItem3, int _equipItem4, int _heroId)
    {
        // Pet_Add_Event fires only when the base class reports that it added the pet, so a
        // rejected add raises nothing.
        bool flag = base.AddPet(_petID, _petRank, _petStar, _petLevel, _equipItem1, _equipItem2, _equipItem3, _equipItem4, _heroId);
        if (flag)
        {
            if (_event.Pet_Add_Event != null) _event.Pet_Add_Event(_petID);
            return true;
        }
        return false;
    }

    public void ChangePetLevel(int _petID, int _petLevel)
    {
        if (petInfoDic.ContainsKey(_petID))
        {
            // The Before hook runs while the old level is still stored, so listeners can read the
            // old values and compare them with the new ones.
            if (_event.Pet_Level_Change_Before_Event != null) _event.Pet_Level_Change_Before_Event(_petID);
            petInfoDic[_petID].petLevel = _petLevel;
            // Attributes are recalculated before the after-event, so its listeners read stats for
            // the new level.
            petInfoDic[_petID].ResetAllAttribute();
            if (_event.Pet_Level_Change_Event != null) _event.Pet_Level_Change_Event(_petID);
        }
        else
            Debug.LogWarning("宠物不存在！");
    }

    public void ChangePetRank(int _petID, int _petRank)
    {
        if (petInfoDic.ContainsKey(_petID))
        {
            if (_event.Pet_Rank_Change_Before_Event != null) _event.Pet_Rank_Change_Before_Event(_petID);
            petInfoDic[_petID].petRank = _petRank;
            petInfoDic[_petID].ResetAllAttribute();
            if (_event.Pet_Rank_Change_Event != null) _event.Pet_Rank_Change_Event(_petID);
        }
        else
            Debug.LogWarning("宠物不存在！");
    }

    public void ChangePetStar(int _petID, int _petStar)
    {
        if (petInfoDic.ContainsKey(_petID))
        {
            if (_event.Pet_Star_Change_Before_Event != null) _event.Pet_Star_Change_Before_Event(_petID);
            petInfoDic[_petID].petStar = _petStar;
            petInfoDic[_petID].ResetAllAttribute();
            if (_event.Pet_Star_Change_Event != null) _event.Pet_Star_Change_Event(_petID);
        }
        else
            Debug.LogWarning("宠物不存在！");
    }

    /// <summary>
    /// When bOn is false the pet's hero id becomes 0 whatever _heroId holds. Pet_Changed_Owner
    /// still fires when the pet is not in petInfoDic.
    /// </summary>
    public void ChangePetHeroId(int _petID, int _heroId,bool bOn = true)
    {
        if (petInfoDic.ContainsKey(_petID))
        {
            if (bOn)
            {
                petInfoDic[_petID].heroId = _heroId;
            }
            else
            {
                petInfoDic[_petID].heroId = 0;
            }
        }
        if (HeroInfo.Instance().heroProperDic.ContainsKey(_heroId))
        {

        }
        if (_event.Pet_Changed_Owner != null) _event.Pet_Changed_Owner(_petID);
    }

    public void ChangeEquipItems(int _petID, List<uint> equips)
    {
        if (petInfoDic.ContainsKey(_petID))
        {
            if (_event.Pet_Equip_Change_Before_Event != null) _event.Pet_Equip_Change_Before_Event(_petID);
            // Collected before the slots are overwritten below, because IsEquiped has to see the
            // old slots. For example, old slots [5,0,0,0] and equips [5,7] give changedItems [7].
            List<int> changedItems = new List<int>();
            for (int i = 0; i < equips.Count; i++)
            {
                int itemId = (int)equips[i];
                if (itemId != 0 && !petInfoDic[_petID].IsEquiped(itemId))
                {
                    changedItems.Add(itemId);
                }
            }
            // Each slot up to the pet's slot count takes the server value at the same index, and
            // any slot beyond the list is cleared to 0. With the example above the slots become
            // [5,7,0,0].
            for (int i = 0; i < petInfoDic[_petID].equipItem.Length; i++)
            {
                if (equips.Count > i)
                    petInfoDic[_petID].ReSuilt(i, (int)equips[i]);
                else
                    petInfoDic[_petID].ReSuilt(i, 0);
            }
            if (_event.Pet_Equip_Change_Event != null) _event.Pet_Equip_Change_Event(_petID, changedItems);
            // Unlike the level, rank and star changes, attributes are recalculated after the
            // change event here, so its listeners run before the stats are refreshed.
            petInfoDic[_petID].ResetAllAttribute();
        }
        else
            Debug.LogWarning("宠物不存在！");
    }

    public void ActivedPet(int _petId)
    {
        if (!PetConfig.dic.ContainsKey(_petId))
            return;

        PetConfig petConf = PetConfig.dic[_petId];
        // A new pet starts at rank 1 and level 1 with its configured activation star, empty
        // equipment and no hero. Pet_Add_Event can fire here before Pet_Actived_Event.
        AddPet(_petId, 1, petConf.petActiveStarLevel, 1, 0, 0, 0, 0, 0);
        // Fires whether or not AddPet reported the pet as added.
        if (_event.Pet_Actived_Event != null) _event.Pet_Actived_Event(_petId);
    }

    public string GetPetObtainRouteKey(int _route)
    {
        // The route number is appended to the key, so route 3 looks up "Pet_Route_Text3".
        return Localization.Get("Pet_Route_Text" + _route);
    }

    public List<int> GetCanEquipPetList()
    {
        List<int> ids = new List<int>();
        foreach (var item in petInfoDic)
        {
            // A heroId of 0 marks a pet that no hero carries.
            if (item.Value.heroId == 0)
            {
                ids.Add(item.Key);
            }
        }
        return ids;
    }

    /// <summary>
    /// Adds up the piece cost of every star step up to the activation star. For example,
    /// petActiveStarLevel 2 with petStarItemNum [10,20,30] gives 10+20 = 30. A config array shorter
    /// than the activation star level makes the loop index past its end.
    /// </summary>
    public int GetActivePieceCount(int nPetId)
    {
        if (!PetConfig.dic.ContainsKey(nPetId))
        {
            return 0;
        }
        int nLevel = PetConfig.dic[nPetId].petActiveStarLevel;
        int nCount = 0;
        for (int i = 0; i < nLevel; i++)
        {
            nCount += PetConfig.dic[nPetId].petStarItemNum[i];
        }
        return nCount;
    }

    /**
   * @brief        获取宠物的进阶道具集
   *      
   * @access      [private] 
   * @param       int nPetId
   * @Created     2017-5-18
   * @exception   none
   **/
    private int[] GetWillEquipIds(int nPetID)
    {
        if (!PetConfig.dic.ContainsKey(nPetID) || !petInfoDic.ContainsKey(nPetID))
            return null;

        SinglePetInfo petInfo = petInfoDic[nPetID];
        int nNeedRank = petInfo.petRank;
        PetConfig config = PetConfig.dic[petInfo.petID];
        int nAdvanceId = config.petAdvancedId;

        if (!HeroAdvanced.dic.ContainsKey(nAdvanceId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---找不到进阶ID：" + nAdvanceId);
            return null;
        }
        HeroAdvanced advanceInfo = HeroAdvanced.dic[nAdvanceId];
        int[] itemIds = null;
        // Ranks 1 to 5 select needItem1 to needItem5, and any other rank returns null, so
        // CheckPetAdvanceItem returns an empty list for it.
        switch (nNeedRank)
        {
            case 1:
                itemIds = advanceInfo.needItem1;
                break;
            case 2:
                itemIds = advanceInfo.needItem2;
                break;
            case 3:
                itemIds = advanceInfo.needItem3;
                break;
            case 4:
                itemIds = advanceInfo.needItem4;
                break;
            case 5:
                itemIds = advanceInfo.needItem5;
                break;
            default:
                break;
        }
        return itemIds;
    }

    #region 获取宠物列表
    /// <summary>
    /// 获取宠物列表
    /// </summary>
    public void Req_GainPetList()
    {
        // With no live heartbeat the request waits until a reconnect finishes, and a failed
        // reconnect shows the network message. Otherwise the send path runs at once with success.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GainPetList);
		}
		else 
		{
			OnConnect2Server_GainPetList(true);
		}
	}
	
	private void OnConnect2Server_GainPetList(bool isSuccess)
	{
		if (isSuccess){
			
			// Removing the handler before adding it keeps only one subscription, so repeated
			// requests do not make the reply run several times.
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_GetList_Event -= OnGainPetList;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_GetList_Event += OnGainPetList;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			// The wait circle stays up until OnGainPetList sets isHideWaitCircle, whether the
			// reply succeeds or fails.
			ClientProvider.ClientAssistant.Instance().Pet_GetList_Request((uint)PlayerInfo.Instance().playerId, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnGainPetList(bool isSuccess, byte[] buffer) {
		
		// The handler unsubscribes itself first, so it handles one reply for each request.
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_GetList_Event -= OnGainPetList;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_get_pet_list_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_get_pet_list_resp>(ms);

        foreach (sysaria.user_pet_info_item item in resp.petvect)
        {
			// Each pet goes through AddPet, so Pet_Add_Event can fire once for each pet in the
			// list before the list event.
			AddPet((int)item.petid, (int)item.rank, (int)item.star, (int)item.level, (int)item.suit_1,(int)item.suit_2, (int)item.suit_3, (int)item.suit_4, (int)item.heroid);
        }
        // isGetPetInfo is already true when Pet_GainList_Event fires, but _bIsSendReqGainPetList
        // becomes true only after the listeners return.
        isGetPetInfo = true;
        if (_event.Pet_GainList_Event != null) _event.Pet_GainList_Event();
        _bIsSendReqGainPetList = true;
    }
	#endregion
	

	
    #region 宠物激活
    /// <summary>
    /// 宠物激活
    /// </summary>
	public void Req_Actived(int nPetId) {
        // The shared _nSendPetId field is read when the request is actually sent. It therefore
        // holds the id from the most recent Req_ call, which may come from any of the pet request
        // kinds.
        _nSendPetId = nPetId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ActivedPet);
		}
		else 
		{
			OnConnect2Server_ActivedPet(true);
		}
	}
	
	private void OnConnect2Server_ActivedPet(bool isSuccess)
	{
		if (isSuccess){
			
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Actived_Event -= OnActived;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Actived_Event += OnActived;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			ClientProvider.ClientAssistant.Instance().Pet_Actived_Request((uint)PlayerInfo.Instance().playerId,(uint)_nSendPetId, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnActived(bool isSuccess, byte[] buffer) {
		
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Actived_Event -= OnActived;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_actived_pet_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_actived_pet_resp>(ms);
		
		if (resp.ret == 0)
		{
            int petId = (int)resp.petid;
            // The pet is added locally before its pieces are taken, and the piece count comes from
            // the same config sum that GetActivePieceCount uses.
            ActivedPet(petId);
            if (PetConfig.dic.ContainsKey(petId))
            {
                TreasureInfo.Instance().ConsumeItem(PetConfig.dic[petId].petPieceItemID, instance.GetActivePieceCount(petId));
            }
            // The server's gold value is passed straight to BankInfo, and no gold is worked out
            // locally.
            BankInfo.Instance().ResetGold((int)resp.gold);

        }else
		{
			
			// A nonzero ret is a server result code, and it is handed to ShowNetMessage as it is.
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	#endregion
	
	#region 提升品阶
    /// <summary>
    /// 提升宠物品阶
    /// </summary>
	public void Req_Uprank(int nPetId) {
        _nSendPetId = nPetId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Uprank);
        } else {
            OnConnect2Server_Uprank(true);
        }
	}
	
	private void OnConnect2Server_Uprank(bool isSuccess)
	{
		if (isSuccess){
			
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uprank_Event -= OnUprank;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uprank_Event += OnUprank;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			ClientProvider.ClientAssistant.Instance().Pet_Uprank_Request((uint)PlayerInfo.Instance().playerId,(uint)_nSendPetId, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnUprank(bool isSuccess, byte[] buffer) {
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uprank_Event -= OnUprank;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_pet_uprank_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_pet_uprank_resp>(ms);
		
		if(resp.ret == 0)
		{
            // Advancing uses up the equipped items, which left the bag when they were put on. The
            // slots are zeroed before ChangePetRank, so rank listeners see the pet already stripped.
            for (int i = 0; i < petInfoDic[(int)resp.petid].equipItem.Length; i++)
            {
                petInfoDic[(int)resp.petid].equipItem[i] = 0;
            }
            // The rank comes from the reply and not from a local increment, so the local rank
            // matches the server.
            ChangePetRank((int)resp.petid, (int)resp.rank);
        }else
		{
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	#endregion
	
	#region 穿戴装备
    /// <summary>
    /// 穿戴宠物装备
    /// </summary>
    List<int> _lstSendEquips = new List<int>();
    public void Req_Equiped(int nPetId,List<int> equipItems)
    {
        _nSendPetId = nPetId;
        _lstSendEquips.Clear();
        _lstSendEquips.AddRange(equipItems);
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Equiped);
		}
		else 
		{
			OnConnect2Server_Equiped(true);
		}
	}
	
	private void OnConnect2Server_Equiped(bool isSuccess)
	{
		if (isSuccess){
			
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Equiped_Event -= OnEquiped;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Equiped_Event += OnEquiped;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			ClientProvider.ClientAssistant.Instance().Pet_Equiped_Request((uint)PlayerInfo.Instance().playerId,(uint)_nSendPetId,_lstSendEquips, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnEquiped(bool isSuccess, byte[] buffer) {
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Equiped_Event -= OnEquiped;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_pet_equiped_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_pet_equiped_resp>(ms);
		
		if(resp.ret == 0)
		{
            // The slots are rebuilt from the server's equip vector and not from the list that was
            // sent.
            ChangeEquipItems((int)resp.petid, resp.equipvect);
            if (_lstSendEquips.Count > 0)
            {
                // One of each item id in the sent list is taken from the bag after the slots are
                // updated.
                for (int i = 0; i < _lstSendEquips.Count;i++ )
                {
                    TreasureInfo.Instance().ConsumeItem(_lstSendEquips[i], 1);
                }
            }

        }else
		{
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	#endregion
	
	#region 提升星级
    /// <summary>
    /// 宠物提升星级
    /// </summary>
	public void Req_Upstar(int nPetId) {
        _nSendPetId = nPetId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Upstar);
        } else {
            OnConnect2Server_Upstar(true);
        }
	}
	
	private void OnConnect2Server_Upstar(bool isSuccess)
	{
		if (isSuccess){
			
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Upstar_Event -= OnUpstar;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Upstar_Event += OnUpstar;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			ClientProvider.ClientAssistant.Instance().Pet_Upstar_Request((uint)PlayerInfo.Instance().playerId,(uint)_nSendPetId, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnUpstar(bool isSuccess, byte[] buffer) {
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Upstar_Event -= OnUpstar;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_pet_upstar_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_pet_upstar_resp>(ms);
		
		if(resp.ret == 0)
		{
            // The cost arrays are indexed by the star that was reached minus one, so reaching star
            // 3 reads petStarItemNum[2] and petStarConsumption[2].
            int nLevel = (int)resp.star - 1;
            int nPetId = (int)resp.petid;
            if (PetConfig.dic.ContainsKey(nPetId))
            {
                PetConfig petCfg = PetConfig.dic[nPetId];
                TreasureInfo.Instance().ConsumeItem(petCfg.petPieceItemID, petCfg.petStarItemNum[nLevel]);
                // The gold cost is only logged, and the gold actually changes through the server's
                // value on the next line.
                Debug.Log("消耗碎片：" + petCfg.petStarItemNum[nLevel]+" 消耗金币："+petCfg.petStarConsumption[nLevel]) ;
            }
            BankInfo.Instance().ResetGold((int)resp.gold);
            // The pieces and gold are settled before the star changes, so Pet_Star_Change
            // listeners see the bag and gold after the upgrade.
            ChangePetStar((int)resp.petid, (int)resp.star);

        }else
		{
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	
	#endregion
	
	#region 提升等级
    /// <summary>
    /// 宠物提升等级
    /// </summary>
	public void Req_Uplevel(int nPetId) {
        _nSendPetId = nPetId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_Uplevel);
        } else {
            OnConnect2Server_Uplevel(true);
        }
	}
	
	private void OnConnect2Server_Uplevel(bool isSuccess)
	{
		if (isSuccess){
			
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uplevel_Event -= OnUplevel;
			PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uplevel_Event += OnUplevel;
			
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			
			ClientProvider.ClientAssistant.Instance().Pet_Uplevel_Request((uint)PlayerInfo.Instance().playerId,(uint)_nSendPetId, true);
			
		}else {
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);
			
		}
	}
	
	private void OnUplevel(bool isSuccess, byte[] buffer) {
		PublicHolder.Instance.NetWorkCallBack.Callback_Pet_Uplevel_Event -= OnUplevel;
		
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
			return;
		
		MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_pet_uplevel_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_pet_uplevel_resp>(ms);
		
		if(resp.ret == 0)
		{
            // The level is applied before the gold update, so Pet_Level_Change listeners still see
            // the gold from before the upgrade.
            ChangePetLevel((int)resp.petid, (int)resp.level);
            BankInfo.Instance().ResetGold((int)resp.gold);


        }else
		{
			
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	
	#endregion

    #region 宠物携带解除携带接口
    public void Req_HoldOff(int nPetId,int nHeroId)
    {
        _nSendPetId = nPetId;
        // The hero id is kept in its own field next to _nSendPetId, and both are read when the
        // carry request is sent.
        _nSendHeroId = nHeroId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_HoldOff);
        }
        else
        {
            OnConnect2Server_HoldOff(true);
        }
    }
    private int _nSendPetId;
    private int _nSendHeroId;
    private void OnConnect2Server_HoldOff(bool isSuccess)
    {
        if (isSuccess)
        {

            PublicHolder.Instance.NetWorkCallBack.Callback_Player_HoldOff_Pet_Event -= OnHoldOff;
            PublicHolder.Instance.NetWorkCallBack.Callback_Player_HoldOff_Pet_Event += OnHoldOff;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

            ClientProvider.ClientAssistant.Instance().Player_HoldOff_Pet_Request((uint)PlayerInfo.Instance().playerId, (uint)_nSendPetId,(uint)_nSendHeroId, true);

        }
        else
        {

            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2);

        }
    }

    private void OnHoldOff(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Player_HoldOff_Pet_Event -= OnHoldOff;

        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        if (!isSuccess)
            return;

        MemoryStream ms = new MemoryStream(buffer);
        sysaria.player_hero_hold_off_pet_resp resp = ProtoBuf.Serializer.Deserialize<sysaria.player_hero_hold_off_pet_resp>(ms);

        if (resp.ret == 0)
        {
            Debug.Log("<color=yellow>[ToDo]</color>---宠物携带变化！！！！！！！");
            // The pet being put on takes its hero id first, and then the pet being taken off is
            // cleared to 0. Each call raises Pet_Changed_Owner, and the network event fires once
            // after both.
            Instance().ChangePetHeroId((int)resp.onpetid, (int)resp.onheroid);
            Instance().ChangePetHeroId((int)resp.offpetid, (int)resp.offheroid, false);
            if (_event.Pet_Changeed_Owner_Network_Event != null) _event.Pet_Changeed_Owner_Network_Event();
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
        }
    }
    #endregion
}

/*
 * Keeps the client's copy of the player's weapons, keyed by unique weapon ID, and runs the
 * level-up, equip/unequip and sell requests against the server. Each request stores its arguments
 * in private fields and checks the heartbeat connection, reconnecting first if it is down. It then
 * attaches a one-shot reply handler and sends. The handler decodes the protobuf reply, updates the
 * dictionary, gold and hero records, and then raises the matching delegate in _event. The sort and
 * check helpers filter the dictionary by owner or weapon type and order results with
 * WeaponCompare.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using ClientProvider;
using ProtoBuf;
using sysaria;

public class WeaponInfo
{
	private static WeaponInfo instance ;
	/// <summary>
	/// The NetWorkCallBack seen on the last Instance() call; when a later call sees a different
	/// reference, weaponInfoDic is emptied.
	/// </summary>
	private static NetWorkCallBack cachedFor;
	///////点击的武器ID
	private int sentWeaponUniID = 0 ;
	/// <summary>
	/// Request arguments live in fields because the connect callback only receives a success flag,
	/// so a second request made before the first is sent replaces the values that will go out.
	/// </summary>
	private int sentHeroID = 0 ;
	private puton_off_enum sentEquipState = puton_off_enum.ERROR_PARA ;
	/// <summary>
	/// Listener slots raised after local or server-confirmed changes; every raise site checks for
	/// null first, so an unset slot is simply skipped.
	/// </summary>
	public class WeaponInfoEvent
	{
		public VOIDDELEGATE Add_Weapon_Event ;//添加武器事件
		public VOIDDELEGATE Delete_Weapon_Event ;//删除武器事件
		public VOIDDELEGATE Weapon_Level_Change_Event ;//武器升级本地事件

		public VOIDDELEGATE Weapon_Level_up_Network_Event ;//网络武器升级事件
		public VOIDDELEGATE Weapon_Sell_Network_Event ;//网络武器出售成功事件
        public VOIDDELEGATE Weapon_Equip_Network_Evnet;//装备武器成功事件
		public delegate void VOIDDELEGATE() ;
	}
	/// <summary>
	/// Holds the same SingleWeaponInfo objects that the sort methods return, so changing an item in
	/// a returned list changes the stored weapon too.
	/// </summary>
	public Dictionary<int,SingleWeaponInfo> weaponInfoDic = new Dictionary<int, SingleWeaponInfo>();		//武器唯一ID对应单个武器信息
	public WeaponInfoEvent _event = new WeaponInfoEvent() ;
	public static WeaponInfo Instance()
	{
		if(instance == null)
		{
			instance = new WeaponInfo() ;
		}
		// the new NetWorkCallBack of a switch of account: the last account's weapons go
		if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != cachedFor)
		{
			// While PublicHolder.Instance is null the cache is not updated, so the clear waits for
			// the first call that sees a holder, and that call drops anything added before it.
			cachedFor = PublicHolder.Instance.NetWorkCallBack;
			instance.weaponInfoDic.Clear();
		}
		return instance ;
	}

	/// <summary>
	/// Lists only unequipped weapons (owner 0) of every type, ordered by WeaponCompare; an empty
	/// dictionary gives an empty list.
	/// </summary>
	public List<SingleWeaponInfo> SortWeapon()
	{
		List<SingleWeaponInfo> list = new List<SingleWeaponInfo>();
		foreach(var item in weaponInfoDic)
		{
			if(item.Value.weaponOwner == 0)
			{
				list.Add(item.Value);
			}
		}
		WeaponCompare c = new WeaponCompare();
		list.Sort(c);
		return list;
	}

	/// <summary>
	/// Keeps weapons whose configured type matches the hero's weapon type without checking the
	/// owner, so weapons held by other heroes are listed; only the weapon this hero holds is left
	/// out, unless bIncludeEquiped is true.
	/// </summary>
	public List<SingleWeaponInfo> SortWeapon(int _heroID, bool bIncludeEquiped=false)
	{
		List<SingleWeaponInfo> list = new List<SingleWeaponInfo>();
		int weaponTypeForHero = Hero.dic[_heroID].heroWeaponType;
		int equipedWeaponForHero = HeroInfo.Instance().heroProperDic[_heroID].weaponUniID;
		foreach(var item in weaponInfoDic)
		{
			if(WeaponConfig.dic[item.Value.weaponID].weaponType == weaponTypeForHero)
			{
				if(bIncludeEquiped || item.Value.weaponUniID!=equipedWeaponForHero)
					list.Add(item.Value);
			}
		}
		
		WeaponCompare c = new WeaponCompare();
		list.Sort(c);
		return list;
	}

	/// <summary>
	/// Returns true at the first unequipped weapon of the hero's type, and false on an empty
	/// dictionary.
	/// </summary>
	public bool CheckExistCanEquip(int nHeroId)
	{
		int weaponTypeForHero = Hero.dic[ nHeroId ].heroWeaponType;

		foreach( var item in weaponInfoDic )
		{
			if( WeaponConfig.dic[ item.Value.weaponID ].weaponType == weaponTypeForHero 
				&& item.Value.weaponOwner == 0 )
			{
				return true;
			}

		}
		return false;
	}


	//添加武器
	public void AddWeapon(int _weaponUniID , int _weaponID , int _weaponLevel, int _weaponOwner)
	{
		// The rank is read from the config quality for this weapon ID, and it is the first key
		// WeaponCompare sorts on.
		SingleWeaponInfo _weapon = new SingleWeaponInfo (_weaponUniID,_weaponID,_weaponLevel,WeaponConfig.dic[_weaponID].weaponQuality,_weaponOwner);	//生成新的武器
		// Indexer assignment, so adding an existing unique ID replaces that entry instead of
		// throwing.
		weaponInfoDic[_weaponUniID] = _weapon;
		if(_event.Add_Weapon_Event != null)
		{
			_event.Add_Weapon_Event() ;
		}
	}

	//删除武器，需要判断武器ID是否存在
	public void DeleteWeapon(int _weaponUniID)
	{
		// Unknown IDs are ignored and raise no event.
		if (weaponInfoDic.ContainsKey(_weaponUniID))
		{
			weaponInfoDic.Remove(_weaponUniID);
			if(_event.Delete_Weapon_Event != null)
			{
				_event.Delete_Weapon_Event() ;
			}
		}
	}

	//武器等级改变，需要判断武器ID是否存在
	public void ChangeWeaponLevel(int _weaponUniID , int _weaponLevel)
	{
		if (weaponInfoDic.ContainsKey(_weaponUniID))
		{
			weaponInfoDic[_weaponUniID].weaponLevel = _weaponLevel;
			if(_event.Weapon_Level_Change_Event != null)
			{
				// Listener errors are logged, not rethrown, so AfterWeaponLevelup still goes on to
				// update gold and raise the network event.
				try{
					_event.Weapon_Level_Change_Event() ;
				}
				catch(Exception e){
					UnityEngine.Debug.Log(e.StackTrace+e.Message);					
				}
			}
		}
	}

	/// <summary>
	/// Sends at once if the heartbeat is running; otherwise it reconnects and sends from the
	/// connect callback, and the result arrives later in AfterWeaponLevelup.
	/// </summary>
	public void WeaponLevelup(int _weaponUniID)
	{
		sentWeaponUniID = _weaponUniID ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WeaponLevelup);
		}
		else
		{
			OnConnected_WeaponLevelup(true);
		}
	}

	void OnConnected_WeaponLevelup(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		// Takes this handler off the global connect event, so it is not left attached after it has
		// run.
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WeaponLevelup ;	
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			// Removing before adding keeps at most one subscription, so repeated requests do not
			// run the handler twice for one reply.
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Level_up_Event -= AfterWeaponLevelup ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Level_up_Event += AfterWeaponLevelup ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Weapon_Level_up((uint)PlayerInfo.Instance().playerId , (uint)sentWeaponUniID , true);
			
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	/// <summary>
	/// Unsubscribes first so it runs once per request; a failed transport returns without any
	/// message, while a nonzero ret is shown through ShowNetMessage.
	/// </summary>
	void AfterWeaponLevelup(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Level_up_Event -= AfterWeaponLevelup ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}
		
		MemoryStream ms = new MemoryStream (_buffer);
		player_weapon_uplevel_resp _resp = Serializer.Deserialize<player_weapon_uplevel_resp>(ms);
		if(_resp.ret == 0)
		{		
			ChangeWeaponLevel((int)_resp.wid , (int)_resp.level);

			// Runs after the level change and hands the reply's gold to BankInfo under key 2, as
			// given.
			BankInfo.Instance().ResetResource(2 ,(int) _resp.gold);
			if(_event.Weapon_Level_up_Network_Event != null)
			{
				_event.Weapon_Level_up_Network_Event() ;
			}	
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}

	//武器装备及卸除
	public void WeaponEquipReq(int _weaponUniID , int _heroID , puton_off_enum _equipState)
	{
		// Follows the same connect-then-send flow as WeaponLevelup; the equip state goes to the
		// server unchanged.
		sentWeaponUniID = _weaponUniID ;
		sentHeroID = _heroID ;
		sentEquipState = _equipState ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WeaponEquipReq);
		}
		else
		{
			OnConnected_WeaponEquipReq(true);
		}
	}


	void OnConnected_WeaponEquipReq(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WeaponEquipReq ;	
		
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Equip_Event -= AfterWeaponEquipReq ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Equip_Event += AfterWeaponEquipReq ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Weapon_Equip_Request((uint)PlayerInfo.Instance().playerId , (uint)sentWeaponUniID, (uint)sentHeroID, sentEquipState , true);
			
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	void AfterWeaponEquipReq(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Equip_Event -= AfterWeaponEquipReq ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}

		
		MemoryStream ms = new MemoryStream (_buffer);
		player_putonunput_weapon_resp _resp = Serializer.Deserialize<player_putonunput_weapon_resp>(ms);
		if(_resp.ret == 0)
		{
			// Gives hero heroid the weapon wid in HeroInfo before the weapon owner fields are
			// adjusted.
			HeroInfo.Instance().heroProperDic[(int)_resp.heroid].ResetWeapon((int)_resp.wid);


			// For example, take a reply with heroid 5, wid 12, upheroid 7 and uwid 9. The loop
			// clears the first weapon owned by hero 7 and resets hero 7 to 0, then weapon 9 gets
			// owner 0 and weapon 12 gets owner 5. If no weapon is owned by hero 7, hero 7's record
			// is left unchanged.
			if(_resp.upheroid != 0 )
			{
				foreach(var item in weaponInfoDic)
				{
					if(item.Value.weaponOwner == (int)_resp.upheroid)
					{
						item.Value.weaponOwner = 0 ;
						HeroInfo.Instance().heroProperDic[(int)_resp.upheroid].ResetWeapon(0); 
						break ;
					}
				}
			}

			// uwid is cleared before wid is set, so if both name the same weapon it ends up owned
			// by heroid.
			if(_resp.uwid != 0)
			{
				// The Dictionary indexer throws KeyNotFoundException if this ID is not already
				// stored; the wid lookup below behaves the same way.
				weaponInfoDic[(int)_resp.uwid].weaponOwner = 0 ;
			}
			if(_resp.wid != 0)
			{
				weaponInfoDic[(int)_resp.wid].weaponOwner = (int)_resp.heroid ;
			}


			if(_event.Weapon_Equip_Network_Evnet != null)
			{
				_event.Weapon_Equip_Network_Evnet() ;
			}	
		}
		else
		{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}

	//出售武器
	public void WeaponSellReq(int _weaponUniID)
	{
		sentWeaponUniID = _weaponUniID ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WeaponSellReq);
		}
		else
		{
			OnConnected_WeaponSellReq(true);
		}
		
	}
	
	void OnConnected_WeaponSellReq(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WeaponSellReq ;	
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Sell_Event -= AfterWeaponSellReq ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Sell_Event += AfterWeaponSellReq ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Sell_Weapon((uint)PlayerInfo.Instance().playerId , (uint)sentWeaponUniID , true);
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	void AfterWeaponSellReq(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Weapon_Sell_Event -= AfterWeaponSellReq ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}
		MemoryStream ms = new MemoryStream (_buffer);
		player_sell_weapon_resp _resp = Serializer.Deserialize<player_sell_weapon_resp>(ms);
		if(_resp.ret == 0)
		{
			// DeleteWeapon raises Delete_Weapon_Event, and Weapon_Sell_Network_Event follows, so
			// listeners on both see two events per sale.
			DeleteWeapon((int)_resp.wid);
			BankInfo.Instance().ResetResource(2 ,(int) _resp.gold);
			if(_event.Weapon_Sell_Network_Event != null)
			{
				_event.Weapon_Sell_Network_Event() ;
			}	
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}
}

/// <summary>
/// A plain mutable record, stored by reference in weaponInfoDic.
/// </summary>
public class SingleWeaponInfo
{

	public int weaponUniID ;
	public int weaponID ;
	public int weaponLevel ;
	public int weaponRank ;
	/// <summary>
	/// 0 means unequipped, which is what the sort and check helpers test for; otherwise it holds
	/// the hero ID written by AfterWeaponEquipReq.
	/// </summary>
	public int weaponOwner ;
	
	public SingleWeaponInfo(int weaponUniID , int weaponID , int weaponLevel , int weaponRank , int weaponOwner)
	{
		this.weaponUniID = weaponUniID ;
		this.weaponID = weaponID ;
		this.weaponLevel = weaponLevel ;
		this.weaponRank = weaponRank ;
		this.weaponOwner = weaponOwner ;
	}
}

/// <summary>
/// Orders by rank descending, then weapon ID descending, then level descending. For example, ranks
/// 3 and 2 put rank 3 first, and at equal rank IDs 1002 and 1001 put 1002 first. Full ties return
/// 0, and List.Sort is unstable, so their order is not fixed.
/// </summary>
public class WeaponCompare : IComparer<SingleWeaponInfo>
{
	public int Compare(SingleWeaponInfo weapon1,SingleWeaponInfo weapon2)
	{
		if(weapon1.weaponRank.CompareTo(weapon2.weaponRank) != 0)
		{
			return -weapon1.weaponRank.CompareTo(weapon2.weaponRank);
		}
		if(weapon1.weaponID.CompareTo(weapon2.weaponID) != 0)
		{
			return -weapon1.weaponID.CompareTo(weapon2.weaponID);
		}
		if(weapon1.weaponLevel.CompareTo(weapon2.weaponLevel) != 0)
		{
			return -weapon1.weaponLevel.CompareTo(weapon2.weaponLevel);
		}
		return 0;
	}
}

/*
 * Keeps the client's widget store, a dictionary of SingleWidgetInfo by unique ID, and sends widget
 * level-up, equip/unequip and sell requests. Each request saves its arguments in fields and makes
 * sure the heartbeat connection is up, reconnecting when it is not. It then attaches a one-shot
 * reply handler and sends. The handler decodes the protobuf reply, adjusts widgets, hero records
 * and gold, and raises an _event delegate. Listing is not filtered by hero type, and the equip
 * event passes the hero ID to listeners.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using ClientProvider;
using ProtoBuf;
using sysaria;


public class WidgetInfo
{
	private static WidgetInfo instance ;
	/// <summary>
	/// Last NetWorkCallBack seen by Instance(); when a later call finds a different one, the widget
	/// dictionary is cleared.
	/// </summary>
	private static NetWorkCallBack cachedFor;
	///////点击的乐器ID
	private int sentWidgetUniID = 0 ;
	
	/// <summary>
	/// Kept in fields because the connect callback gets only a bool, so a new request made before
	/// sending overwrites them.
	/// </summary>
	private int sentHeroID = 0 ;
	private puton_off_enum sentEquipState = puton_off_enum.ERROR_PARA ;
	/// <summary>
	/// Delegate slots for listeners; each raise site skips a slot that is null.
	/// </summary>
	public class WidgetInfoEvent
	{
		public VOIDDELEGATE Add_Widget_Event ;//添加乐器事件
		public VOIDDELEGATE Delete_Widget_Event ;//删除乐器事件
		public VOIDDELEGATE Widget_Level_Change_Event ;//乐器升级本地事件
		
		public VOIDDELEGATE Widget_Level_up_Network_Event ;//网络乐器升级事件
		public VOIDDELEGATE Widget_Sell_Network_Event ;//网络乐器出售成功事件
        public INTDELEGATE Widget_Equip_Network_Evnet;//装备乐器成功事件
		public delegate void VOIDDELEGATE() ;
        /// <summary>
        /// The default nId lets a listener be called with no argument; AfterWidgetEquipReq always
        /// passes the hero ID.
        /// </summary>
        public delegate void INTDELEGATE(int nId=0);
	}
	/// <summary>
	/// Entries are shared by reference with the lists SortWidget returns.
	/// </summary>
	public Dictionary<int,SingleWidgetInfo> widgetInfoDic = new Dictionary<int, SingleWidgetInfo>();			//乐器ID对应单个乐器信息
	public WidgetInfoEvent _event = new WidgetInfoEvent() ;
	
	public static WidgetInfo Instance()
	{
		if(instance == null)
		{
			instance = new WidgetInfo() ;
		}
		// the new NetWorkCallBack of a switch of account: the last account's widgets go
		if (PublicHolder.Instance != null && PublicHolder.Instance.NetWorkCallBack != cachedFor)
		{
			// If PublicHolder.Instance is null the cache stays unchanged, so the first call that
			// finds a holder clears whatever was added before it.
			cachedFor = PublicHolder.Instance.NetWorkCallBack;
			instance.widgetInfoDic.Clear();
		}
		return instance ;
	}
	
	/// <summary>
	/// With bIncludeEquiped true every widget is listed; otherwise only owner-0 widgets are. There
	/// is no type filter, and the result is ordered by WidgetCompare.
	/// </summary>
	public List<SingleWidgetInfo> SortWidget(bool bIncludeEquiped=false)
	{
		List<SingleWidgetInfo> list = new List<SingleWidgetInfo>();
		if (bIncludeEquiped)
		{
			foreach(var item in widgetInfoDic)
			{
				list.Add(item.Value);
			}
		}
		else
		{
			foreach(var item in widgetInfoDic)
			{
				if(item.Value.widgetOwner == 0)				
					list.Add(item.Value);				
			}		
		}
		WidgetCompare c = new WidgetCompare();
		list.Sort(c);
		return list;
	}
	
	
	//添加乐器
	public void AddWidget(int _widgetUniID , int _widgeID , int _widgeLevel, int _widgeOwner)
	{
		// The rank comes from WidgetConfig quality, the primary sort key in WidgetCompare.
		SingleWidgetInfo _widget = new SingleWidgetInfo (_widgetUniID,_widgeID,_widgeLevel,WidgetConfig.dic[_widgeID].widgetQuality,_widgeOwner);	//生成新的乐器 
		// Assigning through the indexer overwrites an entry with the same unique ID instead of
		// throwing.
		widgetInfoDic[_widgetUniID] = _widget;
		if(_event.Add_Widget_Event != null)
		{
			_event.Add_Widget_Event() ;
		}
	}
	
	//删除乐器，需要判断乐器ID是否存在
	public void DeleteWidget(int _widgetUniID)
	{		
		// An absent ID does nothing and raises no event.
		if (widgetInfoDic.ContainsKey(_widgetUniID))
		{
			widgetInfoDic.Remove(_widgetUniID);
			if(_event.Delete_Widget_Event != null)
			{
				_event.Delete_Widget_Event() ;
			}
		}
	}
	
	//乐器等级改变，需要判断乐器ID是否存在
	public void ChangeWidgetLevel(int _widgetUniID , int _widgetLevel)
	{
		if (widgetInfoDic.ContainsKey(_widgetUniID))
		{
			widgetInfoDic[_widgetUniID].widgetLevel = _widgetLevel;
			if(_event.Widget_Level_Change_Event != null)
			{
				// Catching here lets AfterWidgetnLevelup continue to the gold update and the
				// network event even if a listener throws.
				try
                {
					_event.Widget_Level_Change_Event() ;
				}
				catch(Exception e)
                {
					Debug.Log(e.StackTrace+e.Message);					
				}
			}
		}
	}

    /// <summary>
    /// Returns true at the first widget with owner 0, and false when the dictionary is empty.
    /// </summary>
    public bool CheckExistCanEquiped()
    {
        foreach (var item in widgetInfoDic)
        {
            if (item.Value.widgetOwner == 0)
            {
                return true;
            }
        }
        return false;
   }
	
	//乐器升级
	public void WidgetLevelup(int _widgetUniID)
	{
		// Sends directly while the heartbeat runs; otherwise the send happens in the reconnect
		// callback, and the reply is handled in AfterWidgetnLevelup.
		sentWidgetUniID = _widgetUniID ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WidgetLevelup);
		}
		else
		{
			OnConnected_WidgetLevelup(true);
		}
	}
	
	void OnConnected_WidgetLevelup(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		// Removes this handler from the global connect event after it runs.
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WidgetLevelup ;	
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			// The remove-then-add pair leaves at most one subscription, so a reply is not handled
			// twice.
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Level_up_Event -= AfterWidgetnLevelup ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Level_up_Event += AfterWidgetnLevelup ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Widget_Level_up((uint)PlayerInfo.Instance().playerId , (uint)sentWidgetUniID , true);		
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	/// <summary>
	/// Detaches first so it runs once per request; a transport failure returns silently, and a
	/// nonzero ret is shown through ShowNetMessage.
	/// </summary>
	void AfterWidgetnLevelup(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Level_up_Event -= AfterWidgetnLevelup ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}
		
		MemoryStream ms = new MemoryStream (_buffer);
		player_widget_uplevel_resp _resp = Serializer.Deserialize<player_widget_uplevel_resp>(ms);
		if(_resp.ret == 0)
		{		
			ChangeWidgetLevel((int)_resp.wid , (int)_resp.level);			
			// Passes the reply's gold to BankInfo under key 2 after the level has been updated.
			BankInfo.Instance().ResetResource(2 ,(int) _resp.gold);
			if(_event.Widget_Level_up_Network_Event != null)
			{
				_event.Widget_Level_up_Network_Event() ;
			}	
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}
	
	//乐器装备及卸除
	public void WidgetEquipReq(int _widgetUniID , int _heroID , puton_off_enum _equipState)
	{
		// Uses the same flow as WidgetLevelup; the equip state is forwarded unchanged.
		sentWidgetUniID = _widgetUniID ;
		sentHeroID = _heroID ;
		sentEquipState = _equipState ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WidgetEquipReq);
		}
		else
		{
			OnConnected_WidgetEquipReq(true);
		}
	}
	
	
	void OnConnected_WidgetEquipReq(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WidgetEquipReq ;	
		
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Equip_Event -= AfterWidgetEquipReq ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Equip_Event += AfterWidgetEquipReq ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Widget_Equip_Request((uint)PlayerInfo.Instance().playerId , (uint)sentWidgetUniID , (uint)sentHeroID , sentEquipState , true);			
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	void AfterWidgetEquipReq(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Equip_Event -= AfterWidgetEquipReq ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}
		
		MemoryStream ms = new MemoryStream (_buffer);
		player_putonunput_widget_resp _resp = Serializer.Deserialize<player_putonunput_widget_resp>(ms);
		if(_resp.ret == 0)
		{			
			// Updates hero heroid's widget in HeroInfo before the widget owner fields change.
			HeroInfo.Instance().heroProperDic[(int)_resp.heroid].ResetWidget((int)_resp.wid);

			
			// For example, a reply with heroid 3, wid 20, upheroid 4 and uwid 8 clears the first
			// widget owned by hero 4 and resets hero 4 to 0. Widget 8 then gets owner 0 and widget
			// 20 owner 3. If hero 4 owns no widget, its hero record is left unchanged.
			if(_resp.upheroid != 0)
			{
				foreach(var item in widgetInfoDic)
				{
					if(item.Value.widgetOwner == (int)_resp.upheroid)
					{
						item.Value.widgetOwner = 0 ;
						HeroInfo.Instance().heroProperDic[(int)_resp.upheroid].ResetWidget(0); 
						break ;
					}
				}
			}
			
			// Clearing uwid before setting wid means a reply naming the same widget in both leaves
			// it owned by heroid.
			if(_resp.uwid != 0)
			{
				widgetInfoDic[(int)_resp.uwid].widgetOwner = 0 ;
			}
			if(_resp.wid != 0)
			{
				// The Dictionary indexer throws KeyNotFoundException if wid is not stored; the
				// uwid lookup above behaves the same way.
				widgetInfoDic[(int)_resp.wid].widgetOwner = (int)_resp.heroid ;
			}
			
			
			if(_event.Widget_Equip_Network_Evnet != null)
			{
				// Passes heroid so listeners can tell which hero's widget changed.
				_event.Widget_Equip_Network_Evnet((int)_resp.heroid) ;
			}	
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}
	
	//出售乐器
	public void WidgetSellReq(int _widgetUniID)
	{
		sentWidgetUniID = _widgetUniID ;
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientAssistant.Instance().ReconnectServer(OnConnected_WidgetSellReq);
		}
		else
		{
			OnConnected_WidgetSellReq(true);
		}
		
	}
	
	void OnConnected_WidgetSellReq(bool isSuccess)
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnected_WidgetSellReq ;	
		if(isSuccess)
		{		
			if(!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
			{
				PublicHolder.Instance.CallbackEvent.StartHeartBeat();
			}
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Sell_Event -= AfterWidgetSellReq ;	
			PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Sell_Event += AfterWidgetSellReq ;	
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true ;
			ClientAssistant.Instance().Sell_Widget((uint)PlayerInfo.Instance().playerId , (uint)sentWidgetUniID , true);
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2f);
		}
	}
	void AfterWidgetSellReq(bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Widget_Sell_Event -= AfterWidgetSellReq ;	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true ;
		if(!isSuccess)
		{		
			return ;
		}
		MemoryStream ms = new MemoryStream (_buffer);
		player_sell_widget_resp _resp = Serializer.Deserialize<player_sell_widget_resp>(ms);
		if(_resp.ret  == 0)
		{
			// DeleteWidget raises Delete_Widget_Event before Widget_Sell_Network_Event, so a sale
			// can trigger two listeners.
			DeleteWidget((int)_resp.wid);
			BankInfo.Instance().ResetResource(2 ,(int) _resp.gold);
			if(_event.Widget_Sell_Network_Event != null)
			{
				_event.Widget_Sell_Network_Event() ;
			}	
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_resp.ret, 2f);
		}
	}
}

/// <summary>
/// A mutable record held by reference in widgetInfoDic.
/// </summary>
public class SingleWidgetInfo
{
	
	public int widgetUniID ;
	public int widgetID ;
	public int widgetLevel ;
	public int widgetRank ;
	/// <summary>
	/// 0 marks the widget as unequipped; otherwise it holds the hero ID set by AfterWidgetEquipReq.
	/// </summary>
	public int widgetOwner ;
	
	public SingleWidgetInfo(int widgetUniID , int widgetID , int widgetLevel , int widgetRank , int widgetOwner)
	{
		this.widgetUniID = widgetUniID ;
		this.widgetID = widgetID ;
		this.widgetLevel = widgetLevel ;
		this.widgetRank = widgetRank ;
		this.widgetOwner = widgetOwner ;
	}
}

/// <summary>
/// Sorts by rank, then widget ID, then level, each descending. For example, rank 4 comes before
/// rank 1, and at equal rank level 9 comes before level 2 only when the IDs match. Equal items
/// return 0, and their order after the unstable List.Sort is not fixed.
/// </summary>
public class WidgetCompare : IComparer<SingleWidgetInfo>
{
	public int Compare(SingleWidgetInfo widget1,SingleWidgetInfo widget2)
	{
		if(widget1.widgetRank.CompareTo(widget2.widgetRank) != 0)
		{
			return -widget1.widgetRank.CompareTo(widget2.widgetRank);
		}
		if(widget1.widgetID.CompareTo(widget2.widgetID) != 0)
		{
			return -widget1.widgetID.CompareTo(widget2.widgetID);
		}
		if(widget1.widgetLevel.CompareTo(widget2.widgetLevel) != 0)
		{
			return -widget1.widgetLevel.CompareTo(widget2.widgetLevel);
		}
		return 0;
	}
}

/*
 * Tracks the warehouse building, whose level lives in BankInfo rather than in this class. It
 * answers upgrade checks and capacity limits from Warehouse.dic and sums the stored resources on
 * demand. Fetching data and leveling up use the same reconnect, subscribe-once, wait-circle and
 * decode pattern as the resource creator manager. Results reach listeners through the nested event
 * object.
 */
using sysaria;

public class Building_StorageMgr
{
	/// <summary>
	/// 仓库管理
	/// </summary>
	private static Building_StorageMgr _Instance;
	
	/// <summary>
	/// Only a cache for the CurTotalCount getter, which refills it on every read.
	/// </summary>
	private int _nCurTotalCount;
	public Building_StorageMgrEvent _event = new Building_StorageMgrEvent();

	#region 基本功能
	private Building_StorageMgr()
	{
		
	}
	
	public static Building_StorageMgr Instance
	{ 
		get
		{
			if (_Instance == null)
			{
				_Instance = new Building_StorageMgr();
			}
			
			return _Instance;
		}
	}

	/// <summary>
	/// Each read recomputes the sum, so it follows BankInfo without any refresh call.
	/// </summary>
	public int CurTotalCount
	{
		get
		{
			GenerateTotalCount();
			return _nCurTotalCount;
		}
	}

	public int Lev
	{
		get{ return BankInfo.Instance().BankLev;}
	}
	#endregion

	/// <summary>
	/// 初始化建筑数据
	/// </summary>
	/// <param name="_statck">S ack.</param>
	public void InitData(player_init_extrainfo_resp _statck)
	{
		// Only the warehouse level is taken from the initial reply.
		BankInfo.Instance().SetBankLev((int)_statck.warelevel);
	}

	#region 基本逻辑
	/// <summary>
	/// Walks integer ids 0 to the enum's member count minus one, not the enum's declared values,
	/// skipping ids 1 and 2; e.g. six members sum ids 0, 3, 4 and 5.
	/// </summary>
	private void GenerateTotalCount()
	{
		_nCurTotalCount = 0;
		for (int i = ToolsUseful.GetEnumLength(typeof(BankItemID)),j = 0; j < i; j++)
		{
			if ( j == 1 || j == 2) //体力、RP点数的为 1,2
			{
				continue;
			}
			_nCurTotalCount += BankInfo.Instance().GetReourceValueByID(j);
		}
	}
	
	/// <summary>
	/// 是否能升级
	/// </summary>
	public int CanLevelUp()
	{
		// Returns 0 when the upgrade can go ahead, 1 when the next level or the current level is
		// missing from config, 2 when the player's level is too low, and 3 when any consumed item
		// is short.
		int nextLev = BankInfo.Instance().BankLev + 1;
		if ( !Warehouse.dic.ContainsKey(nextLev) )
		{
			return 1; // max lv
		}
		
		if (PlayerInfo.Instance().playerLevel < Warehouse.dic[nextLev].warehouseNeedLevel)
		{
			return 2; // 人物等级不够
		}
		
		if (!Warehouse.dic.ContainsKey(BankInfo.Instance().BankLev))
		{
			return 1; 
		}
		
		// 资源是否足够
		
		Warehouse cur_config = Warehouse.dic[BankInfo.Instance().BankLev];
		if ( !ToolsUseful.CheckItemIsEnough(cur_config.warehouseLevelUpConsume1,cur_config.warehouseLevelUpConsumeNum1) ) // 这里是物品id
		{
			return 3;
		}

		if ( !ToolsUseful.CheckItemIsEnough(cur_config.warehouseLevelUpConsume2,cur_config.warehouseLevelUpConsumeNum2) )
		{
			return 3;
		}

		if ( !ToolsUseful.CheckItemIsEnough(cur_config.warehouseLevelUpConsume3,cur_config.warehouseLevelUpConsumeNum3) )
		{
			return 3;
		}
		
		return 0; // ok
	}
	#endregion
	#region 界面显示数据
	/// <summary>
	/// Returns 0 when the current level has no config entry.
	/// </summary>
	public int GetCurUpperLimit()
	{
		if (!Warehouse.dic.ContainsKey(Lev))
		{
			return 0;
		}
		Warehouse cfg = Warehouse.dic[Lev];
		return cfg.warehouseLimit;
	}
	
	/// <summary>
	/// Returns 0 at the top level, the same value as for an unconfigured level.
	/// </summary>
	public int GetNextUpperLimit()
	{
		int nNext = Lev + 1;
		if (!Warehouse.dic.ContainsKey(nNext))
		{
			return 0;
		}
		Warehouse cfg = Warehouse.dic[nNext];
		return cfg.warehouseLimit;
	}
	#endregion
	#region 发包接口
	/// <summary>
	/// 获取仓库数据
	/// </summary>
	public void Req_GetData()
	{
		// Without a live heartbeat, it reconnects and continues in the callback; otherwise it goes
		// straight on.
		if ( !PublicHolder.Instance.CallbackEvent.isHeartBeat )
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GetData);
		}
		else
		{
			OnConnect2Server_GetData(true);
		}
	}
	private void OnConnect2Server_GetData(bool isSuccess)
	{
		if (isSuccess)
		{
			//注销事件,防止重复
			PublicHolder.Instance.NetWorkCallBack.Callback_Get_Ware_House_Info_Event -= OnGetData;
			//绑定事件
			PublicHolder.Instance.NetWorkCallBack.Callback_Get_Ware_House_Info_Event += OnGetData;
			
			//添加显示等待圈
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().GetWareHouseInfo((uint)PlayerInfo.Instance().playerId,true);
		}
		else
		{
			//添加重连提示框
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2);
		}
	}
	/// <summary>
	/// Only the level is updated from the reply before listeners are told.
	/// </summary>
	private void OnGetData(bool isSuccess, byte[] buffer)
	{
		// 注销事件
		PublicHolder.Instance.NetWorkCallBack.Callback_Get_Ware_House_Info_Event -= OnGetData;
		//隐藏等待圈
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
		{
			return;
		}
		
		System.IO.MemoryStream _ms = new System.IO.MemoryStream(buffer);
		player_warehouse_building_resp _msg = ProtoBuf.Serializer.Deserialize<player_warehouse_building_resp>(_ms);
		
		BankInfo.Instance().SetBankLev((int)_msg.level); 
		_event.OnGetDataEvent();
	}


	/// <summary>
	/// 升级
	/// </summary>
	public void Req_UpdateLev()
	{
		if ( !PublicHolder.Instance.CallbackEvent.isHeartBeat )
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_UpdateLev);
		}
		else
		{
			OnConnect2Server_UpdateLev(true);
		}
	}
	private void OnConnect2Server_UpdateLev(bool isSuccess)
	{
		if (isSuccess)
		{
			//注销事件,防止重复
			PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event -= OnUpdateLev;
			//绑定事件
			PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event += OnUpdateLev;
			
			//添加显示等待圈
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			// Shares the level-up callback event with the resource creator manager, told apart
			// here by the building type sent.
			ClientProvider.ClientAssistant.Instance().BuildingLevelUp((uint)PlayerInfo.Instance().playerId,build_type.BUILDING_TYPE_DESPOT,true);
		}
		else
		{
			//添加重连提示框
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2);
		}
	}
	private void OnUpdateLev(bool isSuccess, byte[] buffer)
	{
		//注销事件
		PublicHolder.Instance.NetWorkCallBack.Callback_Building_Level_Up_Event -= OnUpdateLev;
		//隐藏等待圈
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
		{
			return;
		}

		System.IO.MemoryStream _ms = new System.IO.MemoryStream(buffer);
		player_building_uplevel_resp _msg = ProtoBuf.Serializer.Deserialize<player_building_uplevel_resp>(_ms);
		
		if(_msg.ret== 0)
		{
			// 更新数据
			BankInfo.Instance().SetBankLev((int)_msg.level); //UP

			//道具扣除
			int nUpperLev = (int)_msg.level - 1; //刚升级的lev
			// Items are deducted by the config of the level just left, the one CanLevelUp checked.
			if (Warehouse.dic.ContainsKey(nUpperLev))
			{
				Warehouse tmp = Warehouse.dic[nUpperLev];
				TreasureInfo.Instance().AddItem(tmp.warehouseLevelUpConsume1,-tmp.warehouseLevelUpConsumeNum1);
				TreasureInfo.Instance().AddItem(tmp.warehouseLevelUpConsume2,-tmp.warehouseLevelUpConsumeNum2);
				TreasureInfo.Instance().AddItem(tmp.warehouseLevelUpConsume3,-tmp.warehouseLevelUpConsumeNum3);
			}

			_event.OnChangedLevEvent((int)_msg.level);
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_msg.ret,2);
		}
	}
	#endregion
	#region 内部类
	/// <summary>
	/// Wraps two delegates behind events; each raise method does nothing when no handler is
	/// attached.
	/// </summary>
	public class Building_StorageMgrEvent
	{
		public delegate void OnChangedLev(int nCurLev);
		public delegate void OnGetData();

		private OnChangedLev _changedLevHandler;
		private OnGetData _getDataHandler;

		public event OnChangedLev _eventChangedLev
		{
			add{_changedLevHandler += value;}
			remove{_changedLevHandler -= value;}
		}
		public event OnGetData _eventGetData
		{
			add{_getDataHandler += value;}
			remove{_getDataHandler -= value;}
		}

		public void OnChangedLevEvent(int nCurLev)
		{
			if (_changedLevHandler != null)
			{
				_changedLevHandler(nCurLev);
			}
		}

		public void OnGetDataEvent()
		{
			if (_getDataHandler != null)
			{
				_getDataHandler();
			}
		}
	}
	#endregion
}

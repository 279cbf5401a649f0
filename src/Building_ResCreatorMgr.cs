/*
 * Keeps one client-side model of a resource-producing building: its level, its robot total, how
 * the robots are spread over the resources that level opens, and the seconds accrued since the
 * last collection. The resources each level opens come from CollectBuilding.dic, and every change
 * to the robot map is pushed into the progress-bar factory so the display follows it. Four server
 * requests (fetch data, change distribution, collect, level up) follow one pattern. Each
 * reconnects when there is no heartbeat, subscribes its reply handler once, shows a wait circle
 * and sends; the handler unsubscribes, hides the circle, decodes the protobuf reply and updates
 * state. Listeners learn of changes through the nested event object.
 */
using System;
using System.Collections.Generic;
using sysaria;

public class Building_ResCreatorMgr
{
	/// <summary>
	/// 资源生成器管理类
	/// </summary>


	private static Building_ResCreatorMgr _Instance;

	/// <summary>
	/// Starts at 5 and keeps that value until a data or level-up reply sets it from the server's
	/// robot maximum.
	/// </summary>
	private int _nMaxRobotCount = 5;		//最大机器人个数
	private int _nLev;						//当前等级
	/// <summary>
	/// After each server reply this is the maximum minus the sum of the map's counts;
	/// AddRobotToBankItem and SubRobotToBankItem move one robot at a time between here and the map.
	/// </summary>
	private int _nLeftRobotCount;			//剩余机器人个数
	/// <summary>
	/// Resource to assigned robot count; a key exists only for resources the current level opens or
	/// that a change-robot reply returned.
	/// </summary>
	private Dictionary<BankItemID,int> _dictResMapRobot = new Dictionary<BankItemID,int>(); //当前机器人分配情况

	private DateTime _TimeNormalize;		//规范化时间：1970.1.1
	/// <summary>
	/// Local clock time at which _nInitTotalTime was received, so accrued time is that value plus
	/// the seconds elapsed since then.
	/// </summary>
	private DateTime _StartTime;			//领奖时间
	private int _nInitTotalTime;			//上次领奖后的累计时间

	private Building_ResCreatorProductProcess _factory = new Building_ResCreatorProductProcess();		//进度条

	/// <summary>
	/// Holds the requested distribution only between Req_ResetRobotDistribute and its connect
	/// callback, which sets it back to null.
	/// </summary>
	private Dictionary<BankItemID,int> _tmpDistribute;

	public Building_ResCreatorMgrEvent _event = new Building_ResCreatorMgrEvent();

	#region 基本方法、属性
	/// <summary>
	/// _nLev is still 0 here, so the map gets entries only if level 0 exists in
	/// CollectBuilding.dic.
	/// </summary>
	private Building_ResCreatorMgr()
	{
		_TimeNormalize = new DateTime(1970,1,1);
		_nInitTotalTime = 0;
		GenerateResMap(); //资源--机器人
		FillMaterials();
	}
	/// <summary>
	/// Created on first access and shared from then on.
	/// </summary>
	public static Building_ResCreatorMgr Instance
	{ 
		get
		{
			if (_Instance == null)
			{
				_Instance = new Building_ResCreatorMgr();
			}

			return _Instance;
		}
	}
	public Building_ResCreatorProductProcess Factory
	{
		get{ return _factory;}
	}
	public Dictionary<BankItemID,int> ResMapRobot
	{
		get{ return _dictResMapRobot;}
	}
	public int Level
	{
		get{return _nLev;}
	}
	/// <summary>
	/// Length of one production cycle; GetGainTimes and GetCurLeftTime divide the seconds from
	/// GetTotalTime by it.
	/// </summary>
	public float PerTimeDur{
		get{return Building_Upgrade.Instance.GetCurValue(BuildingUpgradeType.PerDuration);}
	}
	public int LeftRobotCount
	{
		get{ return _nLeftRobotCount;}
		set{ _nLeftRobotCount = value;}
	}
	public int MaxRobotCount
	{
		get{ return _nMaxRobotCount;}
		set{ _nMaxRobotCount = value;}
	}
	#endregion

	#region 内部功能
	/// <summary>
	/// Rebuilds the factory from scratch, adding only resources that have at least one robot; a
	/// resource at zero gets no progress bar.
	/// </summary>
	public void FillMaterials () 
	{
		_factory.Clear(); //清除

		foreach (KeyValuePair<BankItemID,int> kvp in _dictResMapRobot) //重新分配
		{
			if (kvp.Value > 0)
			{
				_factory.AddMaterial(kvp.Key,kvp.Value);
			}
		}
	}
	/// <summary>
	/// Passes the resource's full new count, not the change, and passes it even when it has dropped
	/// to zero.
	/// </summary>
	private void ChangeMaterial (BankItemID eType)
	{
		_factory.AddMaterial(eType,_dictResMapRobot[eType]);			
	}
	/// <summary>
	/// With bClear false the existing counts survive and only resources new to this level are added
	/// at 0; if the level is missing from config the map is left empty or unchanged.
	/// </summary>
	private void GenerateResMap (bool bClear = true) //资源--机器人
	{
		if (bClear)
		{
			_dictResMapRobot.Clear();
		}

		if (CollectBuilding.dic.ContainsKey(_nLev))
		{
			foreach (int nKey in CollectBuilding.dic[_nLev].buildingOpenResource)
			{
				BankItemID eKey = (BankItemID)nKey;
				if (!_dictResMapRobot.ContainsKey(eKey))
				{
					_dictResMapRobot.Add(eKey,0);
				}
			}
		}
	}
	#endregion

	#region 时间相关
	/// <summary>
	/// Caps accrued seconds at MaxDuration hours; e.g. MaxDuration 8 gives 28800, and 28000
	/// received plus 1000 elapsed gives 29000, so 28800 is returned.
	/// </summary>
	public int GetTotalTime()
	{
		int nMaxTime = Building_Upgrade.Instance.GetCurValue(BuildingUpgradeType.MaxDuration) * 3600;
		int tmpTotal = _nInitTotalTime + (int)(DateTime.Now - _StartTime).TotalSeconds;
		return (tmpTotal <= nMaxTime) ? tmpTotal :nMaxTime;
	}
	/// <summary>
	/// Same sum as GetTotalTime without the cap; true once accrued seconds reach the cap, so
	/// production has stopped.
	/// </summary>
	public bool IsCreateCold()
	{
		int nMaxTime = Building_Upgrade.Instance.GetCurValue(BuildingUpgradeType.MaxDuration) * 3600;
		int tmpTotal = _nInitTotalTime + (int)(DateTime.Now - _StartTime).TotalSeconds;
		return tmpTotal >= nMaxTime;
	}
	/// <summary>
	/// Whole cycles completed, truncated; e.g. 28800 seconds with a 3600-second cycle gives 8.
	/// </summary>
	public int GetGainTimes()
	{
		return (int)(GetTotalTime() / PerTimeDur);
	}
	/// <summary>
	/// Seconds into the current cycle; e.g. 5000 seconds with a 3600-second cycle gives 1400.
	/// </summary>
	public float GetCurLeftTime()
	{
		return GetTotalTime() % PerTimeDur;
	}
	#endregion

	/// <summary>
	/// 初始化建筑数据
	/// </summary>
	/// <param name="stAck">S ack.</param>
	public void Init(player_init_extrainfo_resp stAck)
	{
		// Init does not set the robot counts; those come only from OnGetData or the change-robot
		// reply. The map holds the level's resources, none from a player logged in before.
		_nLev = (int)stAck.resfaclvl;
		GenerateResMap();
		FillMaterials();

		// The server's accrued seconds are kept, and the local clock starts counting on from this
		// moment.
		_nInitTotalTime = (int)stAck.resstartime;
		_StartTime = DateTime.Now;
	}

	/// <summary>
	/// 是否能升级
	/// </summary>
	public int CanLevelUp()
	{
		// Returns 0 when the upgrade can go ahead, 1 when no next level is configured, 2 when the
		// player's level is below the next level's requirement, and 3 when the current level is
		// missing or any of the three consumed items is short.
		int next_level = Level + 1;
		if ( !CollectBuilding.dic.ContainsKey(next_level) )
		{
			return 1; // max lv
		}
		
		if (PlayerInfo.Instance().playerLevel < CollectBuilding.dic[next_level].buildingNeedLevel)
		{
			return 2; // 人物等级不够
		}

		if (!CollectBuilding.dic.ContainsKey(Level))
		{
			return 3;
		}

		// 资源是否足够

		CollectBuilding cur_config = CollectBuilding.dic[Level];
		if ( !ToolsUseful.CheckItemIsEnough(cur_config.buildingLevelUpConsume1,cur_config.buildingLevelUpConsumeNum1) ) // 这里是物品id
		{
			return 3;
		}
		
		if ( !ToolsUseful.CheckItemIsEnough(cur_config.buildingLevelUpConsume2,cur_config.buildingLevelUpConsumeNum2) )
		{
			return 3;
		}
		
		if ( !ToolsUseful.CheckItemIsEnough(cur_config.buildingLevelUpConsume3,cur_config.buildingLevelUpConsumeNum3) )
		{
			return 3;
		}

		return 0; // ok
	}
	#region 机器人分配
	/// <summary>
	/// Fails only when the free pool is exactly 0; eType must already be a map key, or the indexer
	/// throws KeyNotFoundException.
	/// </summary>
	public bool AddRobotToBankItem(BankItemID eType)
	{
		if (_nLeftRobotCount == 0)
		{
			UnityEngine.Debug.Log("<color=red>[TestCode]</color>---"+_nLeftRobotCount + " is none !");
			return false;
		}

		_dictResMapRobot[eType]++;
		_nLeftRobotCount--;
		ChangeMaterial(eType);
		return true;
	}

	/// <summary>
	/// Returns one robot to the free pool; if that would push the pool above the maximum, it logs a
	/// warning and clamps it to the maximum.
	/// </summary>
	public bool SubRobotToBankItem(BankItemID eType)
	{
		if (_dictResMapRobot[eType] == 0)
		{
			return false;
		}

		_dictResMapRobot[eType]--;
		_nLeftRobotCount++;

		if (_nLeftRobotCount > _nMaxRobotCount)
		{
			UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---总数有问题！！！");
			_nLeftRobotCount = _nMaxRobotCount;
		}

		ChangeMaterial(eType);
		return true;
	}

	/// <summary>
	/// Judged from the two counts, not from the map: true when every robot is in the free pool.
	/// </summary>
	public bool IsZeroRobotPointDistribute()
	{
		if (_nMaxRobotCount == _nLeftRobotCount)
		{
			return true;
		}
		return false;
	}
	#endregion

	#region 发包接口
	/// <summary>
	/// 获取资源--机器人分布情况
	/// </summary>
	public void Req_GetData()
	{
		// Without a live heartbeat, it reconnects and continues in the callback; otherwise it
		// calls the callback directly with success.
		if ( !PublicHolder.Instance.CallbackEvent.isHeartBeat )
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GetData);
		}
		else
		{
			OnConnect2Server_GetData(true);
		}
	}
	/// <summary>
	/// Removing the handler before adding it keeps it subscribed once even if the request is
	/// repeated before a reply arrives.
	/// </summary>
	private void OnConnect2Server_GetData(bool isSuccess)
	{
		if (isSuccess)
		{
			//注销事件,防止重复
			PublicHolder.Instance.NetWorkCallBack.Callback_Get_Resource_Building_Info_Event -= OnGetData;
			//绑定事件
			PublicHolder.Instance.NetWorkCallBack.Callback_Get_Resource_Building_Info_Event += OnGetData;
			
			//添加显示等待圈
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().GetResourceCreatorBuildingInfo((uint)PlayerInfo.Instance().playerId,true);
		}
		else
		{
			//添加重连提示框
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2);
		}
	}
	/// <summary>
	/// On failure only the wait circle is hidden and the handler removed; state is left as it was.
	/// </summary>
	private void OnGetData(bool isSuccess, byte[] buffer)
	{
		// 注销事件
		PublicHolder.Instance.NetWorkCallBack.Callback_Get_Resource_Building_Info_Event -= OnGetData;
		//隐藏等待圈
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
		{
			return;
		}

		System.IO.MemoryStream _ms = new System.IO.MemoryStream(buffer);
		player_building_resource_resp _msg = ProtoBuf.Serializer.Deserialize<player_building_resource_resp>(_ms);
		
		_nLev = (int)_msg.level;
		_nMaxRobotCount = (int)_msg.robotmax;
		// The free pool restarts at the maximum and each listed robot count is taken from it; e.g.
		// max 5 with replies of 2 and 1 leaves 2 free.
		_nLeftRobotCount = _nMaxRobotCount;

		_nInitTotalTime = (int)_msg.starttime;
		_StartTime = DateTime.Now;

		// Existing keys are kept, and the counts in the reply then overwrite those of the
		// resources it lists.
		GenerateResMap(false);
		for (int i = 0; i < _msg.resprovect.Count; i++) //*剩余机器人，分配载体*
		{
			res_proditem item = _msg.resprovect[i];
			// A resource the level does not open is logged and skipped, so its robots are neither
			// stored nor taken from the free pool.
			if (_dictResMapRobot.ContainsKey((BankItemID)item.resid))
			{
				_dictResMapRobot[(BankItemID)item.resid] = (int)item.robot;
				_nLeftRobotCount -= (int)item.robot;
			}
			else
			{
				UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---" + (BankItemID)item.resid + " not Conatin, Check Config with Server");
			}
		}

		// The factory is rebuilt before listeners are told, so they see progress bars that match
		// the new map.
		FillMaterials();
		_event.OnResetResMapEvent();
	}

	/// <summary>
	/// 修改机器人分配
	/// </summary>
	public void Req_ResetRobotDistribute(Dictionary<BankItemID,int> dictDistribute)
	{
		// Stored for the connect callback; a null distribution stops here before any network work.
		_tmpDistribute = dictDistribute;
		if (_tmpDistribute == null)
		{
			UnityEngine.Debug.LogWarning("Req_ResetRobotDistribute Null ");
			return;
		}

		if ( !PublicHolder.Instance.CallbackEvent.isHeartBeat )
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ResetRobotDistribute);
		}
		else
		{
			OnConnect2Server_ResetRobotDistribute(true);
		}
	}
	private void OnConnect2Server_ResetRobotDistribute(bool isSuccess)
	{
		if (isSuccess)
		{
			//注销事件,防止重复
			PublicHolder.Instance.NetWorkCallBack.Callback_Change_Robot_Event -= OnResetRobotDistribute;
			//绑定事件
			PublicHolder.Instance.NetWorkCallBack.Callback_Change_Robot_Event += OnResetRobotDistribute;
			
			//添加显示等待圈
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

			// Every entry is sent, including resources set to zero robots.
			List<res_proditem> tmpReq_Change_Robot = new List<res_proditem>();
			foreach (KeyValuePair<BankItemID,int> kvp in _tmpDistribute)
			{
				res_proditem tmp_Change_Robot = new res_proditem();
				tmp_Change_Robot.robot = (uint)kvp.Value;
				tmp_Change_Robot.resid = (uint)kvp.Key;
				tmpReq_Change_Robot.Add(tmp_Change_Robot);
			}
			ClientProvider.ClientAssistant.Instance().ChangeResourceRobot((uint)PlayerInfo.Instance().playerId,tmpReq_Change_Robot,true);
		}
		else
		{
			//添加重连提示框
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2);
		}

		// Cleared whether or not the connection succeeded.
		_tmpDistribute = null;
	}
	/// <summary>
	/// On success the map is rebuilt only from the reply, so resources it leaves out disappear; a
	/// duplicate resid would make Dictionary.Add throw.
	/// </summary>
	private void OnResetRobotDistribute(bool isSuccess, byte[] buffer)
	{
		//注销事件
		PublicHolder.Instance.NetWorkCallBack.Callback_Change_Robot_Event -= OnResetRobotDistribute;
		//隐藏等待圈
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
		{
			return;
		}

		System.IO.MemoryStream _ms = new System.IO.MemoryStream(buffer);
		player_resource_change_robot_resp _msg = ProtoBuf.Serializer.Deserialize<player_resource_change_robot_resp>(_ms);
		
		if(_msg.ret== 0)
		{
			_dictResMapRobot.Clear();
			_nLeftRobotCount = _nMaxRobotCount;

			for (int i = 0; i < _msg.resprovect.Count; i++)
			{
				_dictResMapRobot.Add((BankItemID)_msg.resprovect[i].resid,(int)_msg.resprovect[i].robot);
				_nLeftRobotCount -= (int)_msg.resprovect[i].robot;
			}

			FillMaterials();
			_event.OnResetResMapEvent();

			//结算
			_nInitTotalTime = (int)_msg.starttime;
			// Along with the new distribution, the reply restarts the timer and carries the
			// resources gained and spent by the change.
			_StartTime = DateTime.Now;

			int tmpID;
			for (int i = 0; i < _msg.resaddvect.Count; i++) // 加资源
			{
				res_itemdata res_item = _msg.resaddvect[i];
				tmpID = (int)res_item.resid;
				BankInfo.Instance().AddResource(tmpID, (int)res_item.num);

				// Every gain goes to the bank, but only resources listed in CollectResource.dic
				// raise a gain message.
				if (CollectResource.dic.ContainsKey(tmpID)) //资源类
				{
					MessageBox.instance.PushMessage(string.Format(Localization.Get("tishi_ziyuanhuode"), Localization.Get(CollectResource.dic[tmpID].resourceName), (int)res_item.num));	
				}
			}

			for (int i = 0; i < _msg.ressubvect.Count; i++)
			{
				res_itemdata res_item = _msg.ressubvect[i];
				// Spent amounts are removed by adding their negatives.
				BankInfo.Instance().AddResource((int)res_item.resid, -(int)res_item.num);
			}
		}
		else
		{
			// A nonzero ret is handed to ShowNetMessage as the error to show.
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_msg.ret,2);
		}
	}
	/// <summary>
	/// 领取
	/// </summary>
	public void Req_WindUp()
	{
		// Collects the produced resources, using the same connect pattern as Req_GetData.
		if ( !PublicHolder.Instance.CallbackEvent.isHeartBeat )
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_WindUp);
		}
		else
		{
			OnConnect2Server_WindUp(true);
		}
	}
	private void OnConnect2Server_WindUp(bool isSuccess)
	{
		if (isSuccess)
		{
			//注销事件,防止重复
			PublicHolder.Instance.NetWorkCallBack.Callback_Gain_Resource_Event -= OnWindUp;
			//绑定事件
			PublicHolder.Instance.NetWorkCallBack.Callback_Gain_Resource_Event += OnWindUp;
			
			//添加显示等待圈
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance().GainResource((uint)PlayerInfo.Instance().playerId,true);
		}
		else
		{
			//添加重连提示框
			PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！",2);
		}
	}
	/// <summary>
	/// On success the timer restarts from the server value and gains and costs go to the bank; the
	/// robot map is not touched.
	/// </summary>
	private void OnWindUp(bool isSuccess, byte[] buffer)
	{
		//注销事件
		PublicHolder.Instance.NetWorkCallBack.Callback_Gain_Resource_Event -= OnWindUp;
		//隐藏等待圈
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		if (!isSuccess)
		{
			return;
		}

		System.IO.MemoryStream _ms = new System.IO.MemoryStream(buffer);
		player_resource_gain_resp _msg = ProtoBuf.Serializer.Deserialize<player_resource_gain_resp>(_ms);
		
		if(_msg.ret== 0)
		{
			// 重新计时
			_nInitTotalTime = (int)_msg.starttime;
			_StartTime = DateTime.Now;

			// 开始结算
			int nResID;
			for (int i = 0; i < _msg.resprovect.Count; i++)
			{
				res_itemdata tmp = _msg.resprovect[i];
				nResID = (int)tmp.resid;
				BankInfo.Instance().AddResource(nResID,(int)tmp.num);
				if (CollectResource.dic.ContainsKey(nResID))
				{
					MessageBox.instance.PushMessage(string.Format(Localization.Get("tishi_ziyuanhuode"),Localization.Get(CollectResource.dic[nResID].resourceName),(int)tmp.num));	
				}
			}

			for (int i = 0; i < _msg.ressubvect.Count; i++)
			{
				res_itemdata tmp = _msg.ressubvect[i];
				nResID = (int)tmp.resid;
				BankInfo.Instance().AddResource(nResID,-(int)tmp.num);
			}

			// All progress bars are cleared; the total panel fills them again on the wind-up event.
			_factory.Clear(); //清理进度条
			_event.OnWindUpEvent();
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_msg.ret,2);
		}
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
			// The storage manager uses the same level-up callback event, with a different building
			// type.
			ClientProvider.ClientAssistant.Instance().BuildingLevelUp((uint)PlayerInfo.Instance().playerId,build_type.BUILDING_TYPE_RES,true);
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
			_nLev = (int)_msg.level;
			// The change in the maximum is added to the free pool so assigned robots stay where
			// they are; e.g. max 5 to 7 with 2 free leaves 4 free.
			int nDiffMaxTobot = (int)_msg.maxrobot - _nMaxRobotCount;
			_nMaxRobotCount = (int)_msg.maxrobot;
			_nLeftRobotCount += nDiffMaxTobot;
			GenerateResMap(false);

			// 道具扣除
			int upper_lev = _nLev - 1; //刚升级的lev

			// Items are taken by the config of the level just left, the same entries CanLevelUp
			// checked.
			if (CollectBuilding.dic.ContainsKey(upper_lev))
			{
				CollectBuilding tmp = CollectBuilding.dic[upper_lev];
				TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume1,-tmp.buildingLevelUpConsumeNum1);
				TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume2,-tmp.buildingLevelUpConsumeNum2);
				TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume3,-tmp.buildingLevelUpConsumeNum3);
			}

			_event.OnLevUpEvent(_nLev);
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_msg.ret,2);
		}
	}

	#endregion

	#region Test
	/// <summary>
	/// Runs the local half of a level-up without the server: the level, map and item deduction
	/// change, but the robot counts do not.
	/// </summary>
	public void TestLevelUp(int nLev)
	{
		// 更新数据
		_nLev = nLev;
		GenerateResMap(false);
		
		// 道具扣除
		int upper_lev = _nLev - 1; //刚升级的lev
		
		if (CollectBuilding.dic.ContainsKey(upper_lev))
		{
			CollectBuilding tmp = CollectBuilding.dic[upper_lev];
			TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume1,-tmp.buildingLevelUpConsumeNum1);
			TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume2,-tmp.buildingLevelUpConsumeNum2);
			TreasureInfo.Instance().AddItem(tmp.buildingLevelUpConsume3,-tmp.buildingLevelUpConsumeNum3);
		}
		
		_event.OnLevUpEvent(_nLev);
	}
	#endregion

	#region 内部类
	/// <summary>
	/// Wraps three delegates behind events with custom add and remove; each raise method does
	/// nothing when no handler is attached.
	/// </summary>
	public class Building_ResCreatorMgrEvent
	{
		public delegate void OnLevUp(int nCurLev);
		public delegate void OnWindUp();
		public delegate void OnResetResMap();

		private OnLevUp _levUpHandler;
		private OnWindUp _windUpHandler;
		private OnResetResMap _resetResMapHandler;

		public event OnLevUp _eventLevUp
		{
			add{ _levUpHandler += value;}
			remove{ _levUpHandler -= value;}
		}
		
		public event OnWindUp _eventWindUp
		{
			add{ _windUpHandler += value;}
			remove{ _windUpHandler -= value;}
		}

		public event OnResetResMap _eventResetResMap
		{
			add {_resetResMapHandler += value;}
			remove{ _resetResMapHandler -= value;}
		}
		
		public void OnLevUpEvent(int nCurLev)
		{
			if (_levUpHandler != null)
			{
				_levUpHandler(nCurLev);
			}
		}

		public void OnWindUpEvent()
		{
			if (_windUpHandler != null)
			{
				_windUpHandler ();
			}
		}

		public void OnResetResMapEvent()
		{
			if (_resetResMapHandler != null)
			{
				_resetResMapHandler ();
			}
		}
	}

	#endregion
}

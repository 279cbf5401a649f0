/*
 * Keeps one scene object that loads every configuration table, holds shared UI and game flags,
 * runs the server connection and offers helpers for coordinate mapping, button locking and
 * area-of-effect target picking. Awake keeps the first instance, and InitAllMembers then makes it
 * persist across scenes, loads the tables and builds CopyInfo's dungeon and chapter records.
 * EnableServer restarts the ClientAssistant connection and hooks the status and server-message
 * handlers. The first server reply stores the transaction id and raises GlobalDelegate's connect
 * events. The AOE methods query physics on one named layer and cap their results at a given count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ClientProvider;
using DataFormat;
using ProtoBuf;
using UnityEngine;
using Time = UnityEngine.Time;
using wind_common;
public class GlobalData : MonoBehaviour
{
	public static GlobalData instance;

	public string myServerIP;
	public int myServerPort;
	public string myServerName;

	uint mTranid;
	/// <summary>
	/// A uint can't be below zero, so the getter returns the stored value in every case.
	/// </summary>
	public uint Tranid
	{
		get {
			if(mTranid>0)
			{
				return mTranid;
			}
			else {
				return 0;
			}
		}
		set{
			mTranid=value;
		}
	}

	/// <summary>
	/// True while buttons are meant to ignore input. DisableBtn sets it, and EnableBtn or the timed
	/// setBtnWork clears it.
	/// </summary>
	public bool isBtnNotWork = false;
	
	//用来只请求一次英雄信息
	public bool  isGetHeroInfo =false;

	//用来只请求一次副本进度
	public bool isGetDungeonInfo = false;
	
	//用来只请求一次物品信息
	public bool isGetItemInfo = false;
	
	//有关副本的弹窗
	public bool isNeedShowCopyInfo = false;
	
	
	//有关关卡选择的弹窗
	public bool isNeedShowStageInfo = false;
	
	//从游戏里带回的弹窗ID
	public ID_FRAME _idNeedShowFrameAfterBackGame;

	public bool isEndlessFrame = false;
	//在看到了另一个玩家的英雄信息后，向服务器发消息请求另一个玩家的全部英雄信息
	public List<int> HeroIDList;

	public int passItemID;
	
	public string ST_To_loadScene;
	public float loading_Delay;

	public CommonUIManager.VOIDDELEGATE actionAfterLoadLoadingFrame;

	#region public fields
	public List<int> killEnemyIDList = new List<int> ();
	public List<int> killBossIDList = new List<int> ();
	public List<int> killQTEBossIDlist = new List<int>();
	
	#endregion
	#region singleton pattern
	
	[HideInInspector]
	public static bool isCreated = false;
	
	/// <summary>
	/// The first instance becomes the shared one, and any later duplicate destroys its whole
	/// GameObject. isCreated and scene persistence are set only in InitAllMembers.
	/// </summary>
	void Awake() {
		if(instance == null)
		{
			instance = this;
		}
        else
        {
			Destroy(gameObject);
		}
	}
	#endregion


	/// <summary>
	/// Order matters where later steps read earlier tables. ChangeHeroAdvanceItem2List runs after
	/// Hero and HeroAdvanced load, and the dungeon loop reads CopyConfig.dic, which SubStageInfo's
	/// constructor also reads.
	/// </summary>
	public void InitAllMembers ()
	{
		DontDestroyOnLoad (gameObject);
		isCreated = true;
		Localization.language = "Chinese";
		Hero.load ();
		HeroAdvanced.load ();
		HeroInfo.Instance().ChangeHeroAdvanceItem2List();
		
		MonsterConfig.load ();
		ActionConfig.load ();
		AudioConfig.load ();
		SkillsConfig.load ();
		SkillPrefabConfig.load ();
		HeroLevel.load ();
		BuffConfig.load ();
		GameDefine.load();
		CopyConfig.load ();
		
		// Each configured dungeon gets a fresh SubStageInfo that replaces any old entry. A
		// ChapterInfo is made only for the first dungeon met in each copyGroupId, so the chapter's
		// type and open level come from that dungeon; e.g. dungeons 101 and 102 in group 1 yield
		// one chapter 1.
		foreach(var dungeon in CopyConfig.dic)
		{
			CopyInfo.Instance().copyInfoDic[dungeon.Key]=new SubStageInfo(dungeon.Key);
			if(!CopyInfo.Instance().chapterInfoDic.ContainsKey(CopyConfig.dic[dungeon.Key].copyGroupId))
			{
				CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[dungeon.Key].copyGroupId]=new ChapterInfo(CopyConfig.dic[dungeon.Key].copyGroupId);
				CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[dungeon.Key].copyGroupId].chapterType=CopyConfig.dic[dungeon.Key].copyType;
				CopyInfo.Instance().chapterInfoDic[CopyConfig.dic[dungeon.Key].copyGroupId].chapterOpenLevel=CopyConfig.dic[dungeon.Key].copyGroupOpenLevel;
			}
		}
		
		
		StoryConfig.load ();
		ItemConfig.load ();
		IconSetConfig.load ();
		PropertyDefine.load ();
		
		BaseLevel.load ();
		
		HeadIcon.load ();
		HeadFrame.load ();
		CollectResource.load ();
		CollectBuilding.load ();
		
		Warehouse.load();
		
		TimeConfig.load ();
		
		MakeBuilding.load ();
		MakeItem.load ();
		
		WeaponConfig.load ();
		WidgetConfig.load ();
		PetConfig.load ();
		
		UseItemConfig.load ();
		
		SkillDescConfig.load ();
		MusicConfig.load ();
		RankConfig.load ();
		ShopConfig.load ();
		GiftConfig.load ();
		MailConfig.load ();
		MissionConfig.load ();
		
		LotteryConfig.load ();

		
		// it's necessary
		UnlimitedModeMgr.Instance.LoadLocalAutoUseItemCheckList();
		
		//VIP
		VIP.load();
        VIPTimes.load();
		
		Money.load ();
		ChatWordFilter.Instance().LoadFilterFile();
		ChatManager cm = ChatManager.Instance;
	}

	/// <summary>
	/// Unhooks both handlers so the event sources stop calling this destroyed object. Only the
	/// server-callback source is null-checked here.
	/// </summary>
	void OnDestroy ()
	{
		ClientAssistant.Instance ().ConnectStatusChangedEvent -= OnConnectStatusChanged;
		
		if(null!=PublicHolder.Instance.NetWorkCallBack)
		{
			PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event -= OnReceiveMessageFromServer;
		}
		
	}

	/// <summary>
	/// Removing before adding leaves at most one subscription, so repeated calls don't stack
	/// duplicate handlers.
	/// </summary>
	public void CallBackFromServer ()
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event -= OnReceiveMessageFromServer;
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event += OnReceiveMessageFromServer;
	}

	/// <summary>
	/// Uses the same remove-then-add step for the connection-status event.
	/// </summary>
	private void EnableNetworkChangeEvent ()
	{
		ClientAssistant.Instance ().ConnectStatusChangedEvent -= OnConnectStatusChanged;
		ClientAssistant.Instance ().ConnectStatusChangedEvent += OnConnectStatusChanged;
	}

	private void DisableNetworkChangeEvent ()
	{
		ClientAssistant.Instance ().ConnectStatusChangedEvent -= OnConnectStatusChanged;
	}
	
	/// <summary>
	/// Drops any current connection before opening one to myServerIP and myServerPort, so both must
	/// be set first. It then hooks both handlers.
	/// </summary>
	public void EnableServer ()
	{
		ClientAssistant.Instance ().Disable ();
		ClientAssistant.Instance ().Enable (myServerIP, myServerPort);
		
		EnableNetworkChangeEvent ();
		CallBackFromServer ();
	}
	
	
	/// <summary>
	/// Also hooks OnReConnectServer to Connect2Server_Event, with the same remove-then-add step.
	/// </summary>
	public void ReEnableServer ()
	{
		EnableServer ();
		GlobalDelegate.Instacne().Connect2Server_Event -= OnReConnectServer;
		GlobalDelegate.Instacne().Connect2Server_Event += OnReConnectServer;
	}
	
	private void OnReConnectServer(bool isSuccess)
	{
	}

	public void DisableServer ()
	{
		ClientAssistant.Instance ().Disable ();
	}

	/// <summary>
	/// Only failure is passed on, and only when NotNetwork_Event has subscribers; success is
	/// ignored here.
	/// </summary>
	void OnConnectStatusChanged (bool isSuccess)
	{
		if (!isSuccess)
		{
			if (GlobalDelegate.Instacne ().NotNetwork_Event != null)
			{
				GlobalDelegate.Instacne ().NotNetwork_Event ();
			}
		}
	}

	/// <summary>
	/// The handler unhooks itself first, so each CallBackFromServer call handles one message, and a
	/// failed message still uses up that subscription. On success the buffer is parsed as a
	/// protobuf conn_tran_resp, its transid is stored, and both connect events are raised with
	/// true.
	/// </summary>
	void OnReceiveMessageFromServer (bool isSuccess, byte[] buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event -= OnReceiveMessageFromServer;
		if (!isSuccess)
		{
			return;
		}

		var ms = new MemoryStream (buffer);
		var response = ProtoBuf.Serializer.Deserialize<conn_tran_resp> (ms);
		
		Tranid=response.transid;

		if (GlobalDelegate.Instacne ().Connect2Server_Event != null)
		{
			GlobalDelegate.Instacne ().Connect2Server_Event (true);
		}
		if (GlobalDelegate.Instacne().Connect2AccountServer_Event != null)
		{
			GlobalDelegate.Instacne().Connect2AccountServer_Event (true);

		}
	}

	
	
	/// <summary>
	/// Maps a point from the main camera's world into the NGUI camera's world, going world to
	/// screen and then screen to world. It sets z to 0 so the result lies on the UI plane.
	/// </summary>
	public Vector3 World2NGUI (Vector3 _pos)
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint (_pos);
		Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint (screenPos);
		pos.z = 0;
		return pos;
	}
	
	/// <summary>
	/// Makes the same round trip but through the UI camera both ways, for points already in its
	/// space.
	/// </summary>
	public Vector3 World2NGUI_UICamera (Vector3 _pos)
	{
		Vector3 screenPos = UICamera.mainCamera.WorldToScreenPoint (_pos);
		Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint (screenPos);
		pos.z = 0;
		return pos;
	}

	public void DisableBtn (float _time)
	{
		Debug.LogWarning ("<color=orange>[Warning]</color>---323333333333333333333333333333333333333");
		isBtnNotWork = true;
		// Invoke finds setBtnWork by its name string after _time seconds, so renaming that method
		// silently stops the unlock.
		Invoke ("setBtnWork", _time);
	}

	public void DisableBtn ()
	{
		isBtnNotWork = true;
	}

	public void EnableBtn ()
	{
		isBtnNotWork = false;
	}

	void setBtnWork ()
	{
		isBtnNotWork = false;
	}

	/// <summary>
	/// A scale of 0 freezes scaled time, which also holds back any pending timed button unlock.
	/// </summary>
	public void SetTimeScale (float _scale)
	{
		Time.timeScale = _scale;
	}

	private object obj = new object ();

	public void Logger (object _object, bool isNeedwarning = false)
	{
		obj=_object;
		
	}


	#region AOE
	/// <summary>
	/// Keeps the colliders whose direction from self lies within angle degrees of self's forward,
	/// e.g. angle 45 gives a 90-degree cone. It sorts them nearest the player first and returns at
	/// most num. Vector3.Angle yields 0 to 180, so the second test passes only when angle is above
	/// 180.
	/// </summary>
	public static GameObject[]  CheckSector (GameObject self, Vector3 position, float radiu, float angle, string targetLayer, int num)
	{
		
		List<GameObject> openList=new List<GameObject>();
		int layer=1<<LayerMask.NameToLayer(targetLayer);
		Collider[] cols= Physics.OverlapSphere(position,radiu,layer);

		if(cols.Length>0)
		{
			// judge whether is in sector area
			for(int i=0;i<cols.Length;i++)
			{
				//judge angle
				float _angle=Vector3.Angle((cols[i].transform.position-self.transform.position),(self.transform.TransformDirection(Vector3.forward)));
				if(_angle<angle||_angle>360-angle){
					openList.Add(cols[i].gameObject);
				}
			}
			
			// Returns null rather than an empty array when nothing qualifies, so callers must
			// check for null.
			if(openList.Count>0)
			{
				GameObject[] Enemings=openList.ToArray();
				Array.Sort(Enemings,Compare);
				// With fewer than num targets it returns them all; otherwise it returns the first
				// num, e.g. 5 sorted hits and num 3 gives the nearest 3.
				if(Enemings.Length<num){
					return Enemings;
				}
				GameObject[] targets=new GameObject[num];
				Array.Copy(Enemings,targets,num);
				return targets;
			}
			else
			{
				return null;
			}
		}
		else
		{
			return null;
		}
	}
	
	//circle
	public static GameObject[] CheckSphere(Vector3 position,float radiu,string targetLayer,int num)
	{
		//select target in target layer
		int layer=1<<LayerMask.NameToLayer(targetLayer);
		
		// These hits are not sorted, so any cut to num follows OverlapSphere's order, not
		// distance.
		Collider[] cols= Physics.OverlapSphere(position,radiu,layer);
		
		if(cols.Length>0)
		{
			GameObject[] Enemings=new GameObject[cols.Length];
			for(int i=0;i<cols.Length;i++)
			{
				Enemings[i]=cols[i].gameObject;
			}
			if(Enemings.Length<num){
				return Enemings;
			}
			GameObject[] targets=new GameObject[num];
			Array.Copy(Enemings,targets,num);
			return targets;
		}
		else
		{
			return null;
		}
	}
	
	//rectangle
	public static GameObject[] CheckBound1(GameObject self,float x,float y,string targetLayer,int num)
	{
		
		int layer=1<<LayerMask.NameToLayer(targetLayer);
		
		//capsule cast all ,self in middle
		RaycastHit[] hits;
		
		Vector3 pos =self.transform.position;
		// Sweeps a capsule of radius 1 along self's forward for x units. Its ends sit x/2 to
		// world-left of self, y/2 below and above it; e.g. x=4, y=2 at the origin gives ends
		// (-2,-1,0) and (-2,1,0) swept 4 units.
		hits=Physics.CapsuleCastAll(new Vector3(pos.x-x/2,self.transform.position.y-y/2,self.transform.position.z),
		                            new Vector3(self.transform.position.x-x/2,self.transform.position.y+ y/2,self.transform.position.z),
									1,
		                            self.transform.TransformDirection(Vector3.forward),
		                            x
		                            ,layer);
		
		if(hits.Length>0)
		{
			GameObject[] Enemings=new GameObject[hits.Length];
			for(int i=0;i<hits.Length;i++)
			{
				Enemings[i]=hits[i].collider.gameObject;
			}
			if(Enemings.Length<num){
				return Enemings;
			}
			GameObject[] targets=new GameObject[num];
			Array.Copy(Enemings,targets,num);
			return targets;
		}
		else
		{
			return null;
		}
	}
	
	//x:distance y:height
	public static GameObject[] CheckBound2(GameObject self,float x,float y,string targetLayer,int num)
	{
		
		int layer=1<<LayerMask.NameToLayer(targetLayer);
		
		//capsule cast all ,self in middle
		RaycastHit[] hits;
		
		Vector3 pos =self.transform.position;
		// Sweeps like CheckBound1, but the capsule ends sit at self's own x, so the sweep starts
		// at self.
		hits=Physics.CapsuleCastAll(new Vector3(pos.x,self.transform.position.y-y/2,self.transform.position.z),
		                            new Vector3(self.transform.position.x,self.transform.position.y+ y/2,self.transform.position.z),
		                            1,
		                            self.transform.TransformDirection(Vector3.forward),
		                            x
		                            ,layer);
		
		if(hits.Length>0)
		{

			GameObject[] Enemings=new GameObject[hits.Length];
			for(int i=0;i<hits.Length;i++)
			{
				Enemings[i]=hits[i].collider.gameObject;
			}
			if(Enemings.Length<num){
				return Enemings;
			}
			GameObject[] targets=new GameObject[num];
			Array.Copy(Enemings,targets,num);
			return targets;
		}
		else
		{
			return null;
		}
	}

	//sorting by distance
	static int Compare(GameObject A,GameObject B)
	{
		// Distances to GameManager.self.curPlayer are scaled by 100 and truncated, so gaps under
		// 0.01 compare equal; e.g. 1.234 and 1.239 both give 123. Sorting is ascending, nearest
		// first, and curPlayer must be set.
		int a = (int)(100f*Mathf.Abs(Vector3.Distance(A.transform.position,GameManager.self.curPlayer.transform.position)));
		int b = (int)(100f* Mathf.Abs(Vector3.Distance(B.transform.position,GameManager.self.curPlayer.transform.position)));
		return a-b;
	}
	#endregion
}

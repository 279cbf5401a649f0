/*
 * Keeps one persistent holder that owns the game's core managers and handles being kicked by the
 * server. The first holder to wake becomes Instance and initialises whichever managers are
 * assigned, and later holders destroy themselves. Start keeps it across scene loads, and Update
 * ticks action cooldowns every frame. When a logout push arrives with reason LOGIN_IN_OTHER, it
 * shows a message, waits two seconds, tears down the managers and loads the Login scene.
 */
using System.Collections;
using System.IO;
using ProtoBuf;
using UnityEngine;
using wind_common;
using sysaria;

public class PublicHolder : MonoBehaviour
{

	public GlobalData GlobalData;
	public NetWorkCallBack NetWorkCallBack;
	public CallbackEvent CallbackEvent;
	public static PublicHolder Instance = null; 
	public AudioManager AudioManager;
	public SDKEventMgr _sdkMgr;

    void Awake()
	{
        Debug.Log("hoder 的 Awake 进入了");

        if (null == PublicHolder.Instance)
		{
			Instance = this;
			initHolder();
			
		}
		else
		{
			Destroy(this.gameObject);
		}
		
	}

	void Start()
	{
        Debug.Log("进入Holder的Start");

        DontDestroyOnLoad(gameObject);

        SystemSettingMgr.Instance.GameStartInit();
	}


	private void Update()
	{
		ActionManager.Instance.UpdateCD();
	}

	void initHolder()
	{
		if (null != GlobalData)
		{
			GlobalData.InitAllMembers();
		}
		
		if (null != NetWorkCallBack)
		{
			NetWorkCallBack.InitAllMembers();
		}
		
		if (null != CallbackEvent)
		{
			CallbackEvent.InitAllMembers();
		}

		if (null != AudioManager)
		{
			AudioManager.InitAllMembers();
		}
	}

	/// <summary>
	/// 销毁Holder,切换账户的时候调用
	/// </summary>
	public void DestroyHolder()
	{
        if (null != GlobalData)
        {
            Destroy(GlobalData.gameObject);
        }

        if (null != NetWorkCallBack)
        {
            Destroy(NetWorkCallBack.gameObject);
        }

        if (null != CallbackEvent)
        {
            Destroy(CallbackEvent.gameObject);
        }

		if (null != _sdkMgr) {
			Destroy (_sdkMgr.gameObject);
		}

		if (null != CommonUIManager.Instance) {
			GameObject.Destroy(CommonUIManager.Instance.transform.parent.parent.gameObject);
		}
	}


	#region 被踢
	/// <summary>
	/// 被踢，监听服务器发过来的message
	/// </summary>
	public void LogoutMessageFromServer()
	{
		// Removing first keeps a single subscription however often this is called.
		Instance.NetWorkCallBack.Callback_Logout_Event -= OnLogoutMessageFromeServer;
		Instance.NetWorkCallBack.Callback_Logout_Event += OnLogoutMessageFromeServer;

	}
	
	private void OnLogoutMessageFromeServer(bool isSuccess, byte[] buffer)
	{
		// The handler detaches itself, so each registration hears one message.
		Instance.NetWorkCallBack.Callback_Logout_Event -= OnLogoutMessageFromeServer;
		
		if(!isSuccess)
		{
			return;
		}
		
		MemoryStream _temp = new MemoryStream(buffer);
		svrbroken_client_resp svrbroken_client_resp = Serializer.Deserialize<svrbroken_client_resp>(_temp);
		
		if(svrbroken_client_resp.reason == break_reason.LOGIN_IN_OTHER)
		{
			Debug.Log("Kicked!");

			// Invoke runs on scaled time, so resetting timeScale keeps a paused game from never
			// reaching RealKick.
			Time.timeScale = 1;
            CallbackEvent.ShowNetMessage("哈哈哈哈，你被踢了！", 2.0f);

			Invoke("RealKick", 2f);
		}
	}

	public void RealKick()
	{
		StartCoroutine(RealkickStart());
	}
	IEnumerator RealkickStart()
	{
		CallbackEvent.StopHeartBeat();
		GlobalData.DisableServer();
		// Unity performs Destroy at the end of the frame, so waiting one frame lets the manager
		// objects go before the Login scene loads.
		DestroyHolder();
		yield return 0;
		GlobalData.isCreated = false;
		Application.LoadLevel("Login");
			
		ObjectPool.Instance().Clear();
		
		if(null != gameObject)
		{
            Debug.Log("RealKick 销毁");
			Destroy(gameObject);
		}
	}
	#endregion


}

/*
 * Provides a debug front end for the game server: it keeps a named server table, reconnects,
 * registers, logs in and logs what comes back. Each Click method subscribes a handler on the
 * shared callback object and sends a request. Each handler unsubscribes itself when called, so it
 * runs once per request, then decodes the buffer with protobuf-net. Registration waits for two
 * separate replies, which set flags that Update checks every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ClientProvider;
using System.IO;
using ProtoBuf;
using sysaria;
using DataFormat;
public class test : MonoBehaviour
{
	public UIPopupList poplist;
	public string ip;
	public int port;
	private bool isRegisterSuccess = false;
	private bool isLoginInfoReturned = false;
	public string userName;
	public string nickName;
	public string password;
	private List<string> poplistitems = new List<string>();
	private List<string> ServerPopListItems = new List<string>();
	/// <summary>
	/// Maps display name to address. The same names go into ServerPopListItems for the login
	/// frame's popup, and OnServerChanged looks them up here.
	/// </summary>
	private Dictionary<string, ServerInfo> ServerInfoDic = new Dictionary<string, ServerInfo>();
	/// <summary>
	/// Used only as a scratch variable while Start fills the table.
	/// </summary>
	private ServerInfo ServerInfo;
	void Start()
	{
		ServerPopListItems.Add("内网服务器");
		ServerInfo = new ServerInfo("192.168.0.99", 9100);
		ServerInfoDic.Add("内网服务器", ServerInfo);
		ServerPopListItems.Add("调试服务器");
		ServerInfo = new ServerInfo("192.168.0.98", 9100);
		ServerInfoDic.Add("调试服务器", ServerInfo);
		ServerPopListItems.Add("外网服务器");
		ServerInfo = new ServerInfo("203.0.113.10", 9100);
		ServerInfoDic.Add("外网服务器", ServerInfo);
		// Clearing the event first leaves this component as its only listener.
		GlobalDelegate.Instacne().ServerChangedEvent = null;
		GlobalDelegate.Instacne().ServerChangedEvent += OnServerChanged;
	}
	void Update()
	{
		// Both the register reply and the login-info reply must arrive, in either order. The flags
		// are then reset, so the message is logged once per pair.
		if (isRegisterSuccess && isLoginInfoReturned)
		{
			isRegisterSuccess = false;
			isLoginInfoReturned = false;
			PublicHolder.Instance.GlobalData.Logger("Can Login", false);
		}
	}
	public void ClickConnectserver()
	{
		// Removing before adding keeps a repeated click from subscribing the handler twice.
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event -= OnClickConnectServer;
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event += OnClickConnectServer;
		ClientProvider.ClientAssistant.Instance().Disable();
		ClientProvider.ClientAssistant.Instance().Enable(ip,port);
	}
	void OnClickConnectServer(bool isSuccess, byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_FromServer_Event -= OnClickConnectServer;
		// A failed reply returns here without decoding, leaving Tranid unchanged.
		if (!isSuccess)
			return;
		MemoryStream _stream = new MemoryStream(_buffer);
		wind_common.conn_tran_resp _conn = Serializer.Deserialize<wind_common.conn_tran_resp>(_stream);
		PublicHolder.Instance.GlobalData.Tranid = _conn.transid;
		PublicHolder.Instance.GlobalData.Logger("the trans id is " + PublicHolder.Instance.GlobalData.Tranid,false);
	}
	public void ClickRegister()
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event += OnClickRegister;
		// Both replies are awaited for one register request, so both handlers are armed before it
		// is sent.
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event-= OnRegisterSuccessed;
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;
        ClientAssistant.Instance().RegisterRole(userName, nickName, password, SDKEventMgr.Instance.curType, true);
	}
	void OnClickRegister(bool isSuccess, byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
		PublicHolder.Instance.GlobalData.Logger("the register ",false);
		if (!isSuccess)
			return;
		MemoryStream _stream = new MemoryStream(_buffer);
		sysaria.regrole_resp _resp = Serializer.Deserialize<sysaria.regrole_resp>(_stream);
		PublicHolder.Instance.GlobalData.Logger("the ret is "+_resp.ret,false);
		// Set only after a successful decode; a failed reply leaves the flag false, and Update
		// then never logs.
		isRegisterSuccess = true;
	}
	void OnRegisterSuccessed(bool isSuccess, byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
		if (!isSuccess)
			return;
		MemoryStream _stream = new MemoryStream(_buffer);
		sysaria.login_userinfo_resp _resp = Serializer.Deserialize<sysaria.login_userinfo_resp>(_stream);
		PublicHolder.Instance.GlobalData.Logger("the register return is"+_resp.id, false);
		isLoginInfoReturned = true;
	}
	public void ClickLogin()
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
		PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event += OnClickLogin;
		ClientAssistant.Instance().LoginReq(userName, SDKEventMgr.Instance.curType, true);
		PublicHolder.Instance.GlobalData.Logger("the username is " + userName,false);
	}
	void OnClickLogin(bool isSuccess, byte[] buffer)
	{
		PublicHolder.Instance.GlobalData.Logger("============>OnClickLogin!",false);
		PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
		if (!isSuccess)
			return;

		MemoryStream stream = new MemoryStream(buffer);
		sysaria.login_resp _resp = Serializer.Deserialize<sysaria.login_resp>(stream);

		    PublicHolder.Instance.GlobalData.Logger("the login infor is msgid: "+_resp.msgid  +" ret " +_resp.ret, false);
	}
	public void test111()
	{
		// Loads the Hero table and logs the size of the monster config dictionary.
		Hero.load();
		Debug.Log(MonsterConfig.dic.Count);
	}
	public void ClickShowServerBtn(Transform tr)
	{
		tr.gameObject.SetActive(false);
		// OnShowServerBtn runs as the show callback and hands the server names to the login
		// frame's popup.
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_LOGINFRAME, OnShowServerBtn,false);
	}
	public void ClickShowMainFrameBtn(Transform tr)
	{
		tr.gameObject.SetActive(false);
		CommonUIManager.Instance.ShowMainFrame();
	}
	void OnShowServerBtn()
	{
		IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_LOGINFRAME);
		if (null != _frame)
		{
			LoginFrame _login = _frame as LoginFrame;
			_login.SetServerPopListItems(ServerPopListItems);
		}
	}
	void OnServerChanged(string value)
	{
		ServerInfo _info = null;
		ServerInfoDic.TryGetValue(value, out _info);
		PublicHolder.Instance.GlobalData.Logger("the server ip is " + _info.IP + " the server port is " + _info.Port,false);
		// Copies the selected entry's address, port and display name into global data.
		PublicHolder.Instance.GlobalData.myServerIP = _info.IP;
		PublicHolder.Instance.GlobalData.myServerPort = _info.Port;
		PublicHolder.Instance.GlobalData.myServerName = value;
	}


    public void OnBnClickShowFrameLogin()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMELOGIN, null, false);

        this.gameObject.SetActive(false);
    }

    public void OnBnClickClearPrefs()
    {
        // Wipes every locally saved PlayerPrefs key, not just login data.
        PlayerPrefs.DeleteAll();
        Debug.LogWarning("<color=orange>[Warning]</color>---玩家本地数据清除！！！");
    }
}

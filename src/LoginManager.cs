/*
 * Drives the client's sign-in sequence: it connects to the account server to register or log in an
 * account, then connects to a chosen game server, logs in there, and either registers a role and
 * initial hero or loads the player's data. Each network step subscribes a one-shot handler
 * (removing it first so repeats never stack), sends its request through
 * ClientProvider.ClientAssistant, and the handler removes itself when the reply arrives.
 * Successful replies only set private flags; Update then runs the matching After* step, which
 * saves prefs, hides the wait circle and raises a LoginManagerEvent event. The Tmp fields carry
 * request data across each asynchronous connect.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Wind;
using ProtoBuf;
using soltevia;
using sysaria;

public class LoginManager : MonoBehaviour
{
	#region Variables
	
	/// <summary>
	/// Set in Awake, so Instance is null until this component has awakened, and the last
	/// LoginManager to awake replaces any earlier one.
	/// </summary>
	private static LoginManager			_Instance = null;
	
	/// <summary>
	/// Becomes true only in AfterConnect2Server; every new connection attempt and any real change
	/// of ServerIdCheckConnect clears it.
	/// </summary>
	private bool						_bIsAlreadyConnectServer = false;
	private bool						_bIsAlreadyLogin = false;

	/// <summary>
	/// Set by network reply handlers and cleared by Update just before it runs the matching After*
	/// method; the register and login completions each need two of these flags set before they
	/// fire.
	/// </summary>
	private bool isLoginAccount = false;
	private bool isRegisterAccount = false;
	private bool isNotRegisterRole = false;
	private bool isConnect2Server = false;
	private bool isLoginSucessed = false;
	private bool isChoosenHero = false;
	private bool isLoginInfoReturned = false;
	private bool isRegisterSuccess = false;
	private bool isChooseHeroReturned = false;

    /// <summary>
    /// Game server id, used as a key of ServerConfig.dic; chosen by InitLoadPrefs and overwritten
    /// by Req_ConnectServer.
    /// </summary>
    [HideInInspector]
	public int					_nServerId = 1 ;

    [HideInInspector]
    public string				_strUserName = string.Empty;
    [HideInInspector]
	public string				_strPwd = string.Empty;
    /// <summary>
    /// Filled from the account server's register or login reply; Req_Login sends nothing while it
    /// is empty, and InitLoadPrefs clears it.
    /// </summary>
    [HideInInspector]
    public string _strLoginId = string.Empty;

	/// <summary>
	/// Account server endpoint used by both AutoConnect methods.
	/// </summary>
	public string				_strAccountServerIp = "192.168.0.99";
	public int					_nAccountPort = 9800;

	#endregion Variables

	#region Properties

	public static LoginManager Instance{
		get{
			return _Instance;
		}
	}

	public int ServerIdCheckConnect{
		get{
			return _nServerId;
		}
		set{
			// Only a real change resets the connected flag, so Req_ConnectServer's early return
			// for an already connected server cannot apply to the new id.
			if(_nServerId != value){
				_nServerId = value;
				_bIsAlreadyConnectServer = false;
			}
		}
	}

	public bool IsAlreadyConnectServer{
		get{
			return _bIsAlreadyConnectServer;
		}
	}

	public bool IsAlreadyLogin{
		get{
			return _bIsAlreadyLogin;
		}
	}

	#endregion Properties

	public void InitLoadPrefs()
	{
		// The saved id is kept only if ServerConfig still lists it; otherwise, or when nothing was
		// saved, GetLastServerId picks one.
		if(PlayerPrefs.HasKey("PlayerSaveKey_LastServerId"))
		{
			_nServerId = PlayerPrefs.GetInt("PlayerSaveKey_LastServerId");
			if(!ServerConfig.dic.ContainsKey(_nServerId))
			{
				_nServerId = GetLastServerId();
			}
		}
		else
		{
			_nServerId = GetLastServerId();
		}
		
		_strLoginId = string.Empty;
	}
	
	/// <summary>
	/// Events listeners use to follow each stage; each *Act method raises its event only when it
	/// has subscribers, so raising it with none does nothing.
	/// </summary>
	public class LoginManagerEvent{
	
		public delegate				void OnLoginAccountSuccess					();
		public event				OnLoginAccountSuccess _eventLoginAccountSuccess;
		public void					OnLoginAccountSuccessAct					(){
			if(_eventLoginAccountSuccess != null)
				_eventLoginAccountSuccess();
		}
		
		public delegate				void OnRegisterAccountSuccess				();
		public event				OnRegisterAccountSuccess _eventRegisterAccountSuccess;
		public void					OnRegisterAccountSuccessAct					(){
			if(_eventRegisterAccountSuccess != null)
				_eventRegisterAccountSuccess();
		}
		
		public delegate				void OnConnectServer						(bool bSuccess);
		public event				OnConnectServer _eventConnectServer;
		public void					OnConnectServerAct							(bool bSuccess){
			if(_eventConnectServer != null)
				_eventConnectServer(bSuccess);
		}
		
		/// <summary>
		/// bNeedShowChooseHero is true from AfterNotRegisterRole and, from AfterLoginSuccess, when
		/// the login reply reported no initial hero.
		/// </summary>
		public delegate				void OnLoginSuccess							(bool bNeedShowChooseHero);
		public event				OnLoginSuccess _eventLoginSuccess;
		public void					OnLoginSuccessAct							(bool bNeedShowChooseHero){
			if(_eventLoginSuccess != null)
				_eventLoginSuccess(bNeedShowChooseHero);
		}

		public delegate				void OnRegisterSuccess						();
		public event				OnRegisterSuccess _eventRegisterSuccessSuccess;
		public void					OnRegisterSuccessSuccessAct					(){
			if(_eventRegisterSuccessSuccess != null)
				_eventRegisterSuccessSuccess();
		}
	}
	
	public LoginManagerEvent _event = new LoginManagerEvent();
	
	/// <summary>
	/// Returns the key equal to the entry count when it exists, else the last key the enumeration
	/// yields, else 0 for an empty table. With keys 1,2,3 the count 3 is a key and 3 is returned;
	/// with keys 1,2,5 the count 3 is not, so the loop ends on the last key enumerated.
	/// </summary>
	public int GetLastServerId()
	{
		int nCount = ServerConfig.dic.Count;

		if (ServerConfig.dic.ContainsKey(nCount))
		{
			return nCount;
		}

		int nRet = nCount;

		foreach (KeyValuePair<int, ServerConfig> node in ServerConfig.dic)
		{
			nRet = node.Key;
		}

		return nRet;
	}

	#region Monobehaviour function
	void Awake(){
		_Instance = this;
	}

	/// <summary>
	/// Network replies only set flags; the follow-up runs here on a later frame. Each flag is
	/// cleared before its After* call, so each reply triggers its step once.
	/// </summary>
	void Update(){
		if (isLoginAccount) {
			isLoginAccount = false;
			AfterLoginAccount ();
		}
		if (isRegisterAccount) {
			isRegisterAccount = false;
			AfterRegisterAccount ();
		}
		if (isConnect2Server) {
			isConnect2Server = false;
			AfterConnect2Server ();
		}
		if (isNotRegisterRole) {
			isNotRegisterRole = false;
			AfterNotRegisterRole ();
		}
		// Registration finishes once both the role reply and the initial-hero reply have
		// succeeded; clearing isLoginInfoReturned too means the login branch below needs a fresh
		// login-info reply before it can run.
		if (isRegisterSuccess && isChooseHeroReturned) {
			isRegisterSuccess = false;
			isChooseHeroReturned = false;
			isLoginInfoReturned = false;
			AfterRegisterSuccessed ();
		}
		// LoginInfo meanings 1)login; 2)registration
		if (isLoginSucessed && isLoginInfoReturned) {
			// Reached when the login reply succeeded and either the login-info reply arrived or
			// OnClickLogin set the flag itself for an account without an initial hero.
			isLoginSucessed = false;
			isLoginInfoReturned = false;
			AfterLoginSuccess ();
		}
	}
	#endregion Monobehaviour function

	#region connect to Account server
	/// <summary>
	/// The account id and password wait in the Tmp fields until OnConnectAccountServer, which picks
	/// register or login from _bTmpIsRegister.
	/// </summary>
	public void Req_RegisterAccountAutoConnect(string strAccountId, string strPwd){
		_strTmpName = strAccountId;
		_strTmpPwd = strPwd;
		_bTmpIsRegister = true;
		Req_ConnectAccountServer(_strAccountServerIp, _nAccountPort);
	}

	public void Req_LoginAccountAutoConnect(string strAccountId, string strPwd)
	{
		_strTmpName = strAccountId;
		_strTmpPwd = strPwd;
		_bTmpIsRegister = false;
        Debug.Log("Req_LoginAccountAutoConnect : " + strAccountId);
        Req_ConnectAccountServer(_strAccountServerIp, _nAccountPort);
	}

    /// <summary>
    /// Does not connect directly: it points GlobalData at the given endpoint, enables it, and waits
    /// for Connect2AccountServer_Event; removing the handler before adding keeps it from being
    /// subscribed twice.
    /// </summary>
    private void Req_ConnectAccountServer(string strIP, int nPort)
    {
        _bIsAlreadyConnectServer = false;
        _bIsAlreadyLogin = false;

        DataFormat.ServerInfo ServerPara = new DataFormat.ServerInfo(strIP, nPort);

        PublicHolder.Instance.GlobalData.myServerIP = ServerPara.IP;
        PublicHolder.Instance.GlobalData.myServerPort = ServerPara.Port;

        Debug.Log("Req_ConnectAccountServer : " + strIP + " " + nPort);

        PublicHolder.Instance.GlobalData.EnableServer();

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        GlobalDelegate.Instacne().Connect2AccountServer_Event -= OnConnectAccountServer;
        GlobalDelegate.Instacne().Connect2AccountServer_Event += OnConnectAccountServer;
    }

	//自动注册
	private void OnConnectAccountServer(bool isSuccess)
	{
        Debug.Log("OnConnectAccountServer:与账号服务器建立连接成功！");
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		GlobalDelegate.Instacne().Connect2AccountServer_Event -= OnConnectAccountServer;
		// Besides removing this handler, assigning null drops every other subscriber of
		// Connect2AccountServer_Event.
		GlobalDelegate.Instacne().Connect2AccountServer_Event = null;
		if (!isSuccess) {
			//没有联网
			MessageBox.instance.ShowMessage (Localization.Get("tishi_denglushibai"), 2);
			return;
		}
		if (_bTmpIsRegister) {
			Req_RegisterAccount (_strTmpName, _strTmpPwd);
		} else {
			Req_LoginAccount (_strTmpName, _strTmpPwd, SDKEventMgr.Instance.curType);
		}
	}

	#endregion connect to Account server

	#region 账号相关（注册账号和登录账号相关1：客户端发送注册请求到账号服务器）
	/// <summary>
	/// 注册账号connect to Account server
	/// </summary>
    private void Req_RegisterAccount(string strAccount, string strPwd)
    {
		// Only the password is kept here; the account id stored in _strUserName comes from the
		// reply.
		_strPwd = strPwd;

		PublicHolder.Instance.NetWorkCallBack.Callback_RegisterAccount_Event -= OnRegisterAccount;
        PublicHolder.Instance.NetWorkCallBack.Callback_RegisterAccount_Event += OnRegisterAccount;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
		ClientProvider.ClientAssistant.Instance().RegisterAccount(strAccount, strPwd, true);
    }
    #endregion

	#region 账号相关（注册账号和登录账号相关2：接收账号服务器注册返回）
	// Receive from Account server
	private void OnRegisterAccount(bool isSuccess, byte[] buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_RegisterAccount_Event -= OnRegisterAccount;
		if (!isSuccess)
		{
			return;
		}

		// The reply body is a protobuf-net message; ret 0 means success, and any other value is
		// shown through ShowNetMessage.
		MemoryStream rec = new MemoryStream(buffer);
		sdk_sh_register_resp resp = Serializer.Deserialize<sdk_sh_register_resp>(rec);
		if (resp.ret == 0)
		{
			_strUserName = resp.accountid;
			_strLoginId = resp.loginid;
			// Only flags the success; saving prefs and raising the event happen in
			// AfterRegisterAccount on a later Update.
			isRegisterAccount = true;
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}

	private void Req_LoginAccount(string strAccount, string strPwd, SDK_TYPE eType)
	{
		_strPwd = strPwd;

		PublicHolder.Instance.NetWorkCallBack.Callback_LoginAccount_Event -= OnLoginAccount;
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginAccount_Event += OnLoginAccount;

		PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
		Debug.Log("Req_LoginAccount:" + strAccount + " " + eType);
		ClientProvider.ClientAssistant.Instance().LoginAccount(strAccount, strPwd, eType, true);
	}

	private void OnLoginAccount(bool isSuccess, byte[] buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginAccount_Event -= OnLoginAccount;
		if (!isSuccess)
		{
			return;
		}

		MemoryStream rec = new MemoryStream(buffer);
		sdk_sh_login_resp resp = Serializer.Deserialize<sdk_sh_login_resp>(rec);
		if (resp.ret == 0)
		{
			_strUserName = resp.accountid;
			_strLoginId = resp.loginid;
			isLoginAccount = true;
		}
		else
		{
			PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2);
		}
	}
	#endregion

	#region 账号相关（注册账号和登录账号相关3：注册成功或失败后，继续执行的保留Step）
	private void AfterLoginAccount()
	{
		// The login path disables ClientAssistant before reporting success; AfterRegisterAccount
		// does not.
		ClientProvider.ClientAssistant.Instance().Disable();
		
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		PlayerPrefs.SetString("PlayerSaveKey_UserName", _strUserName);
		PlayerPrefs.SetString("PlayerSaveKey_Pwd", _strPwd);
		
		_event.OnLoginAccountSuccessAct();
	}
	
	private void AfterRegisterAccount()
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		
		PlayerPrefs.SetString("PlayerSaveKey_UserName", _strUserName);
		PlayerPrefs.SetString("PlayerSaveKey_Pwd", _strPwd);
		_event.OnRegisterAccountSuccessAct();
	}

    #endregion

    #region 游戏服相关（账号注册或登录成功后根据之前的ID登录游戏服相关1：Connect 2 Game Server）
    public void Req_ConnectServer(int nServerId)
	{
		// Returns with state untouched when already connected to the same server. Otherwise both
		// status flags are cleared first, so an id missing from ServerConfig.dic leaves the
		// manager disconnected with no connection attempt and no event.
		if(_bIsAlreadyConnectServer && nServerId == _nServerId)
			return;
		
		_bIsAlreadyConnectServer = false;
		_bIsAlreadyLogin = false;
		if (!ServerConfig.dic.ContainsKey(nServerId))
			return;
			
		ServerConfig config = ServerConfig.dic[nServerId];
		_nServerId = nServerId;
		
		DataFormat.ServerInfo ServerPara = new DataFormat.ServerInfo(config.serverIP, config.serverPort);
		
		PublicHolder.Instance.GlobalData.myServerIP = ServerPara.IP;
		PublicHolder.Instance.GlobalData.myServerPort = ServerPara.Port;
		
		PublicHolder.Instance.GlobalData.EnableServer();
		
		
		//设置 界面是否显示
		PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnectServer;
		GlobalDelegate.Instacne().Connect2Server_Event += OnConnectServer;
	}

	// 1.Connect Game Server
	private void OnConnectServer(bool isSuccess)
	{	
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

		GlobalDelegate.Instacne().Connect2Server_Event -= OnConnectServer;
		if(!isSuccess)
		{
			//没有联网
			MessageBox.instance.ShowMessage(Localization.Get("tishi_denglushibai"), 2);
		}

		// On failure the flag stays false, so neither AfterConnect2Server nor the ConnectServer
		// event is reached from this attempt.
		isConnect2Server = isSuccess;
	}
	#endregion    
	
	#region 游戏服相关（账号注册或登录成功后根据之前的ID登录游戏服相关2：客户端发送登录请求到游戏服）
    /// <summary>
    /// Needs a login id from the account step; with an empty one it only clears _bIsAlreadyLogin.
    /// The login-info and extra-info handlers are subscribed before the request so their replies,
    /// which follow the login reply, are caught.
    /// </summary>
    public void Req_Login()
    {
		_bIsAlreadyLogin = false;
		
		if (_strLoginId.Length == 0)
		{
			return;
		}

    	PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
        PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event += OnClickLogin;

		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;

		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

		ClientProvider.ClientAssistant.Instance().LoginReq(_strLoginId, SDKEventMgr.Instance.curType, true);
    }

	/// <summary>
	/// 2.Receive Game Server return: 检查是否选择为英雄，若否
	/// </summary>
	private void OnClickLogin(bool isSuccess, byte[] buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
		if (!isSuccess) {
			return;
		} else {
			MemoryStream rec = new MemoryStream (buffer);
			sysaria.login_resp resp = Serializer.Deserialize<sysaria.login_resp> (rec);
			if (resp.ret == 0) {
				PlayerInfo.Instance ().SetPlayerID ((int)resp.playerid);
				// inithero 0 marks an account with no initial hero: no user info is awaited, so
				// the two data handlers are dropped and isLoginInfoReturned is set here so Update
				// can finish the login and report that hero choice is needed.
				if (resp.inithero == 0) {
					isChoosenHero = false;
					//step to game for new account, wait to select initial hero
					PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
					PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
					isLoginInfoReturned = true;
				} else {
					// The account already has a hero, so Update also waits until
					// OnRegisterSuccessed sets isLoginInfoReturned.
					isChoosenHero = true;
				}
				isLoginSucessed = true;
			} else if (resp.ret == (int)EMainServerErrorCode_Login.emain_server_error_code_not_regrole) {
				isNotRegisterRole = true;
			} else {
				PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
				PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
				PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
				PublicHolder.Instance.CallbackEvent.ShowNetMessage (resp.ret, 2);
			}
		}
	}

	// Select Based on Account ID from Account Server
	public void Req_ConnetLogin(int nServerId)
	{
		// With this server already connected, login goes out at once; otherwise a one-shot
		// listener sends it once AfterConnect2Server raises the ConnectServer event. The register
		// listener is removed so only the login follow-up runs.
		if(_bIsAlreadyConnectServer && _nServerId == nServerId)
		{
			//如果当前的服务器已经连上了，直接走Login
			Req_Login();
			return;
		}
		
		_event._eventConnectServer -= OnConnectLoginListenConnectServer;
		_event._eventConnectServer -= OnConnectRegisterListenConnectServer;
		_event._eventConnectServer += OnConnectLoginListenConnectServer;
		Req_ConnectServer(nServerId);
	}

	private void OnConnectLoginListenConnectServer(bool bSuccess)
	{
		_event._eventConnectServer -= OnConnectLoginListenConnectServer;
		if(!bSuccess)
			return;
		Req_Login();
	}
	#endregion

    #region 游戏服相关（注册角色相关1：注册角色之前的网络连接）
	/// <summary>
	/// Input Account Name + Check Whether have error then Chooe initial hero
	/// </summary>
    public void Req_ConnectRegister(string strNickName)
    {
		// Unlike Req_ConnetLogin, this checks only that some server is connected, not which id;
		// when none is, it connects to the current _nServerId.
		if(_bIsAlreadyConnectServer)
		{
			//如果当前的服务器已经连上了，直接走Register
			Req_Register(strNickName);
			return;
		}
		
		_strTmpNickName = strNickName;
		_event._eventConnectServer -= OnConnectRegisterListenConnectServer;
		_event._eventConnectServer -= OnConnectLoginListenConnectServer;
		_event._eventConnectServer += OnConnectRegisterListenConnectServer;
		Req_ConnectServer(_nServerId);
    }

	private void OnConnectRegisterListenConnectServer(bool bSuccess)
	{
		_event._eventConnectServer -= OnConnectRegisterListenConnectServer;
		if(!bSuccess)
			return;
		Req_Register(_strTmpNickName);
	}
	#endregion

	#region 游戏服相关（注册角色相关2：发送注册角色请求、接受游戏服注册返回，然后进行初始用户化数据）
	/// <summary>
	/// Sends the role request with the login id from the account step, then handles three replies:
	/// role, login-info and extra-info.
	/// </summary>
	public void Req_Register(string strNickName)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event += OnClickRegister;

		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;

		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
		ClientProvider.ClientAssistant.Instance().RegisterRole(_strLoginId, strNickName, string.Empty, SDKEventMgr.Instance.curType, true);
	}

	private void OnClickRegister(bool isSuccess, byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
		PublicHolder.Instance.GlobalData.Logger("the register ");
		if (!isSuccess)
		{
			return;
		}

		MemoryStream rec = new MemoryStream(_buffer);
		sysaria.regrole_resp resp = Serializer.Deserialize<sysaria.regrole_resp>(rec);
		PublicHolder.Instance.GlobalData.Logger("the ret is " + resp.ret);
		//1 注册返回
		if (resp.ret == 0) {
			PlayerInfo.Instance ().SetPlayerID ((int)resp.playerid);

			//2 注册初始英雄返回
			isRegisterSuccess = true;
			// Registration success at once sends the initial-hero request with whatever
			// chooseHeroIndex OnClickHero last set; Update also waits for that reply.
			Req_ChooseInitHero ();
		}else if( resp.ret == (int)EMainServerErrorCode_Register.emain_server_error_code_repeatnick ) {
			PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
			PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
			PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
			PublicHolder.Instance.CallbackEvent.ShowNetMessage (resp.ret, 2);
			PublicHolder.Instance.GlobalData.Logger("the repeatnick ");
		}else {
			PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
			PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
			PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
			PublicHolder.Instance.CallbackEvent.ShowNetMessage (resp.ret, 2);
			PublicHolder.Instance.GlobalData.Logger("the register error other");
		}
	}

	/// <summary>
	/// returned with initial userinfo
	/// </summary>
	private void OnRegisterSuccessed(bool isSuccess, byte[] _buffer)
	{
		// Handles the login-info reply for both login and registration. It checks no result code;
		// it fills bank, player, guide, formation, building and VIP state from the reply, then
		// sets isLoginInfoReturned for Update.
		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;

		if (!isSuccess)
		{
			return;
		}

		MemoryStream rec = new MemoryStream(_buffer);
		sysaria.login_userinfo_resp resp = Serializer.Deserialize<sysaria.login_userinfo_resp>(rec);

		// distribute the userinfo to the relevant places
		BankInfo.Instance ().CreatBank (resp);

		PlayerInfo.Instance ().SetPlayerID ((int)resp.id);
		PlayerInfo.Instance ().SetPlayerLevel ((int)resp.level);
		PlayerInfo.Instance ().SetPlayerExp ((int)resp.exp);
		PlayerInfo.Instance ().SetPlayerNickName (resp.nick);
		PlayerInfo.Instance ().SetPlayerLoginCode (resp.logincode);
		PlayerInfo.Instance ().SetPlayerHeadIconID ((int)resp.headimg);
		PlayerInfo.Instance ().SetPlayerHeadFrameID ((int)resp.headframe);

		GuideManager.Instance.UpdateSeqIndex ((int)resp.guidesn);
		HeroInfo.Instance ().OnSetBattleArray ((int)resp.array_hero_1, (int)resp.array_hero_2, (int)resp.array_hero_3);
		Building_Upgrade.Instance.InitInfo (resp);
		VIPManager.Instance.ResetVIPLevel ((int)resp.vip);
		VIPManager.Instance.SetHasGainFirstChargeAward ((int)resp.frtrecv);
		VIPManager.Instance.SetIsCharged ((int)resp.isfstcharg);

		PublicHolder.Instance.GlobalData.Logger("the register return is" + resp.id);
		
		isLoginInfoReturned = true;
	}

	private void OnPlayerExtraInfo(bool isSuccess, byte[] _buffer)
	{
		// Sets no flag, so Update never waits for this reply; it only seeds storage, resource,
		// item-making, arena and VIP counters.
		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
		if (!isSuccess) {
			return;
		}

		MemoryStream rec = new MemoryStream (_buffer);
		sysaria.player_init_extrainfo_resp resp = Serializer.Deserialize<sysaria.player_init_extrainfo_resp> (rec);

		Building_StorageMgr.Instance.InitData (resp);
		Building_ResCreatorMgr.Instance.Init (resp);
		MakeItemBuildingManager.Instance ().InitData (resp);
		ArenaManager.Instance.InitDefArray (resp);

		VIPManager.Instance.SetBuyGoldTimes ((int)resp.vipbuyttimes);
		VIPManager.Instance.SetPvPTimes ((int)resp.viprartimes);
	}
	#endregion

	#region choose hero to the left or right 点击选择英雄只需要MSG告知服务器initial hero （选择英雄和注册英雄相关2：选择英雄请求到游戏服）
	public void Req_ChooseInitHero()
    {
    	// Re-subscribes the login-info and extra-info handlers along with the hero handler, then
    	// sends the player id set by the earlier login or register reply together with
    	// chooseHeroIndex.
    	PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event -= OnChooseHero;
        PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event += OnChooseHero;

		PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;

		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
		PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;

        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

		ClientProvider.ClientAssistant.Instance().InitPlayerHero((uint)PlayerInfo.Instance().playerId, (uint)chooseHeroIndex, true);
	}

	private void OnChooseHero(bool isSuccess, byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event -= OnChooseHero;
		if (!isSuccess)
		{
			return;
		}

		MemoryStream rec = new MemoryStream(_buffer);
		sysaria.initplayerhero_resp resp = Serializer.Deserialize<sysaria.initplayerhero_resp>(rec);
		// ret 0 completes the hero half of registration; any other value shows the error and
		// leaves isChooseHeroReturned false, so AfterRegisterSuccessed does not run.
		if (resp.ret == 0) {
			isChooseHeroReturned = true;
			isChoosenHero = true;
 		} else {
			PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
			PublicHolder.Instance.CallbackEvent.ShowNetMessage (resp.ret, 2);
		}
	}

	// (0) 首次进入游戏后返回 上面是注册time,下面是login item
	private void AfterConnect2Server()
	{
        Debug.Log("<color=yellow>[ToDo]</color>---连接server成功后处理");
		// Saving the id lets InitLoadPrefs restore this server on the next start.
		PlayerPrefs.SetInt("PlayerSaveKey_LastServerId", _nServerId);

		_bIsAlreadyConnectServer = true;

		// Raising the event with true is what fires a pending one-shot login or register listener.
		_event.OnConnectServerAct(true);
	}

	//(1.1) 账号已经注册,但是游戏ID未注册
	private void AfterNotRegisterRole()
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
		_event.OnLoginSuccessAct(true);
	}

	// 若需要 选择英雄后 (1.2)1.登录信息成功返回,这里记录账号信息；2.非个性化的数据库信息的初始化
	private void AfterRegisterSuccessed()
	{
		// Unlike AfterLoginSuccess, this path does not set _bIsAlreadyLogin.
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        
        PlayerPrefs.SetString("PlayerSaveKey_UserName", _strUserName);
        PlayerPrefs.SetString("PlayerSaveKey_Pwd", _strPwd);

		PublicHolder.Instance.CallbackEvent.StartHeartBeat();

		PublicHolder.Instance.LogoutMessageFromServer();

		_event.OnRegisterSuccessSuccessAct();
	}

	// 若不需要 选择英雄后 (1.3)3.加载地图和用户化的数据库信息的初始化
	private void AfterLoginSuccess()
	{
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;

        Debug.Log("<color=yellow>[ToDo]</color>---登陆成功后处理");

        PlayerPrefs.SetString("PlayerSaveKey_UserName", _strUserName);
        PlayerPrefs.SetString("PlayerSaveKey_Pwd", _strPwd);

		_bIsAlreadyLogin = true;

		PublicHolder.Instance.GlobalData.Logger("============>OnClickLogin!");
		PublicHolder.Instance.CallbackEvent.StartHeartBeat();

		PublicHolder.Instance.LogoutMessageFromServer();

		// isChoosenHero false means the login reply reported no initial hero, so listeners are
		// told to show the hero choice.
		_event.OnLoginSuccessAct(!isChoosenHero);
	}
	#endregion	

	/// <summary>
	/// Hero id sent by Req_ChooseInitHero; 101 until OnClickHero sets another.
	/// </summary>
	private int chooseHeroIndex = 101;
	public void OnClickHero(int nHeroId)
	{
		chooseHeroIndex = nHeroId;
		Debug.Log (chooseHeroIndex);
	}

	#region proces steps
	/// <summary>
	/// Hold request data across asynchronous connects: name, password and register flag for
	/// OnConnectAccountServer, and the nickname for OnConnectRegisterListenConnectServer.
	/// </summary>
	private string _strTmpName = string.Empty;
	private string _strTmpPwd = string.Empty;
	private string _strTmpNickName = string.Empty;
	private bool _bTmpIsRegister = true;
	#endregion proces steps

}

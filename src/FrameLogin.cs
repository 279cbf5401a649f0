/*
 * Drives the login screen: loading it shows the stored server, and on the first load in the
 * process (or on every load when the SDK type is Emu) it starts SDK initialisation, whose
 * login-success event later fills in the user name label. Subscriptions to LoginManager, the
 * current SDK and the server list are added in OnEnable and removed in OnDisable, so these
 * handlers only run while the frame is enabled. Pressing Enter first requires an SDK login outside
 * Emu mode. It then either connects straight to the chosen server when a login id already exists,
 * or logs the account in first and connects from the account-success handler. A login success
 * either opens character selection or leaves for the Loading scene with MainFrame as its target,
 * and a character-registration success goes straight to that scene change.
 */
using UnityEngine;

public class FrameLogin : IFrame
{
    /// <summary>
    /// Shows LoginManager._strUserName, which holds either the SDK user id (Emu) or a localized
    /// logged-in / not-logged-in text (other SDK types).
    /// </summary>
    public UILabel _lbName;
    /// <summary>
    /// Text comes from a localized format string, with the server id as {0} and the server's
    /// localized name as {1}.
    /// </summary>
    public UILabel _lbServer;
    /// <summary>
    /// 对应的Elem是 groupMenu
    /// </summary>
    public Elem_LoginServerList _trServerList;//转到Elem_LoginServerList类中去了
    /// <summary>
    /// 对应Elem是 Input
    /// </summary>
    public Elem_LoginInput _trInput;//转到Elem_LoginInput类中去了
    /// <summary>
    /// 对应Elem是 Register
    /// </summary>
    public Elem_LoginRegister _trRegister;//转到Elem_LoginRegister类中去了
    /// <summary>
    /// 对应Elem是 Elem_ChooseChar
    /// </summary>
    public Elem_LoginChooseChar _trChooseChar;//转到Elem_LoginChooseChar类中去了

    /// <summary>
    /// 用来存储东西的项
    /// </summary>
    public int _nServerId = 1;

    /// <summary>
    /// Set only by OnBnClickEnter when no login id exists yet; it tells the account-login handler
    /// to go on and connect to the server. It is not cleared in this class, so later account-login
    /// successes on this instance also connect.
    /// </summary>
    private bool _bLoginAccountByClickEnter = false;


    /// <summary>
    /// 是否是第一次进入登录
    /// </summary>
    private static bool _bIsFirstEnterFrameLogin = true;

    private void Awake()
    {
        // ServerConfig.dic is read by InitShow_Server and the server-change handler, so the config
        // is loaded as soon as the component awakes.
        ServerConfig.load();
    }

    private void OnEnable()
    {
        // Each subscription here has a matching removal in OnDisable; removing with a new delegate
        // instance works because delegates compare equal by target and method.
        LoginManager.Instance._event._eventLoginAccountSuccess += new LoginManager.LoginManagerEvent.OnLoginAccountSuccess(_event__eventLoginAccountSuccess);
        LoginManager.Instance._event._eventRegisterAccountSuccess += new LoginManager.LoginManagerEvent.OnRegisterAccountSuccess(_event__eventRegisterAccountSuccess);
        LoginManager.Instance._event._eventLoginSuccess += new LoginManager.LoginManagerEvent.OnLoginSuccess(_event__eventLoginSuccess);
        LoginManager.Instance._event._eventRegisterSuccessSuccess += new LoginManager.LoginManagerEvent.OnRegisterSuccess(_event__eventRegisterSuccessSuccess);
        LoginManager.Instance._event._eventConnectServer += new LoginManager.LoginManagerEvent.OnConnectServer(_event__eventConnectServer);

        // This SDK event is what calls InitShow_Name after InitSDK is started from OnLoad or
        // OnBnClickEnter.
        SDKEventMgr.Instance.CurSDK._event._eventOnLoginSDKSuccess += new SDKEventBase.SDKEventEvent.OnLoginSDKSuccess(_event__eventOnLoginSDKSuccess);
        //服务器列表改变事件
        _trServerList._event._eventChangeServerId += new Elem_LoginServerList.Elem_LoginServerListEvent.OnChangetServerId(_event__eventChangeServerId);
    }

    private void OnDisable()
    {
        SDKEventMgr.Instance.CurSDK._event._eventOnLoginSDKSuccess -= new SDKEventBase.SDKEventEvent.OnLoginSDKSuccess(_event__eventOnLoginSDKSuccess);
        LoginManager.Instance._event._eventLoginAccountSuccess -= new LoginManager.LoginManagerEvent.OnLoginAccountSuccess(_event__eventLoginAccountSuccess);
        LoginManager.Instance._event._eventRegisterAccountSuccess -= new LoginManager.LoginManagerEvent.OnRegisterAccountSuccess(_event__eventRegisterAccountSuccess);
        LoginManager.Instance._event._eventLoginSuccess -= new LoginManager.LoginManagerEvent.OnLoginSuccess(_event__eventLoginSuccess);
        LoginManager.Instance._event._eventRegisterSuccessSuccess -= new LoginManager.LoginManagerEvent.OnRegisterSuccess(_event__eventRegisterSuccessSuccess);
        LoginManager.Instance._event._eventConnectServer -= new LoginManager.LoginManagerEvent.OnConnectServer(_event__eventConnectServer);

        _trServerList._event._eventChangeServerId -= new Elem_LoginServerList.Elem_LoginServerListEvent.OnChangetServerId(_event__eventChangeServerId);
    }

    public override void OnLoad()
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---FrameLogin的OnLoad方法进入了");
        base.OnLoad();
        // Runs before any SDK call so the server label and a default user text are set even while
        // the SDK is still starting.
        InitShow_Server();
        // The flag is static, so only the first load in the whole process takes this branch,
        // except in Emu mode where the SDK is initialised on every load; later loads fill the name
        // at once.
        if ((_bIsFirstEnterFrameLogin) || (SDKEventMgr.Instance.curType == SDK_TYPE.Emu))
        {
            Debug.Log("第一次进入FrameLogin，需要初始化SDK");
            SDKEventMgr.Instance.InitSDK();//会引起事件SS_Event._eventOnLoginSDKSuccess
            _bIsFirstEnterFrameLogin = false;
        }
        else
        {
            InitShow_Name();
        }
    }

    private void InitShow_Server()
    {
        // Loads the saved login preferences into LoginManager before its user name and server id
        // are read below.
        LoginManager.Instance.InitLoadPrefs();

        if (SDKEventMgr.Instance.CurSDK.IsLogin())
        {
            LoginManager.Instance._strUserName = Localization.Get("yidenglu");
        }
        else
        {
            LoginManager.Instance._strUserName = Localization.Get("weidenglu");
        }

      

        int nServerId = LoginManager.Instance._nServerId;
        // The dictionary indexer throws KeyNotFoundException if the stored server id has no config
        // entry.
        ServerConfig.Params param = ServerConfig.dic[nServerId];
        _lbServer.text = string.Format(Localization.Get("denglu_areaqufuwuqi"), nServerId, Localization.Get(param.serverName));
    }

    private void InitShow_Name()
    {
        Debug.Log("进入ShowName！！！" + gameObject.activeInHierarchy);

        // Copies the SDK credentials into LoginManager. In Emu mode the id itself is displayed and
        // an empty id or password opens the input panel; other SDK types replace the id with a
        // localized status text.
        LoginManager.Instance._strUserName = SDKEventMgr.Instance.CurSDK.GetUserId();
        LoginManager.Instance._strPwd = SDKEventMgr.Instance.CurSDK.GetPwd();
        if (SDKEventMgr.Instance.curType == SDK_TYPE.Emu)
        {
            if (LoginManager.Instance._strUserName.Length == 0 || LoginManager.Instance._strPwd.Length == 0)
            {
                _trInput.InitShow(true);
            }
        }
        else
        {
            if (SDKEventMgr.Instance.CurSDK.IsLogin())
            {
                // 因为服务器配置的原因，这里只能这样写	    
                LoginManager.Instance._strUserName = Localization.Get("yidenglu");
            }
            else
            {
                LoginManager.Instance._strUserName = Localization.Get("weidenglu");
            }
        }

        _lbName.text = LoginManager.Instance._strUserName;
    }

    private void _event__eventOnLoginSDKSuccess()
    {
        // Handler for the SDK's login success; refreshes the name label once the SDK has a user.
        Debug.Log("油三滴: _event__eventOnLoginSDKSuccess");
        InitShow_Name();
    }

    public void OnBnClickEnter()
    {
        Debug.Log("点击 OnBnClickEnter type: " + SDKEventMgr.Instance.curType);

        // 如果不是盒子组合机器 那么要先验证sdk是否登录
        if (SDKEventMgr.Instance.curType != SDK_TYPE.Emu && !SDKEventMgr.Instance.CurSDK.IsLogin())
        {
            Debug.Log("当前SDK类型: " + SDKEventMgr.Instance.curType + " 没有登录，需要登录");
            SDKEventMgr.Instance.InitSDK();
            return;
        }

        // A non-empty login id means the account login already happened, so the client connects to
        // LoginManager._nServerId directly.
        if (LoginManager.Instance._strLoginId.Length > 0)
        {
            Debug.Log("应该是type为0时才进入这个的～～");
            LoginManager.Instance.Req_ConnetLogin(LoginManager.Instance._nServerId);
        }
        else
        {
            // Marks that the account-login success should be followed by a server connect (see
            // _event__eventLoginAccountSuccess).
            _bLoginAccountByClickEnter = true;
            LoginManager.Instance.Req_LoginAccountAutoConnect(SDKEventMgr.Instance.CurSDK.GetUserId(), SDKEventMgr.Instance.CurSDK.GetPwd());
        }
       
    }

    private void EnterMainFrame()
    {
        // Deactivates and hides the frame and records "MainFrame" as the scene the Loading scene
        // should open. It then clears the object pool and loads Loading last, so the global target
        // is already set when that scene starts.
        gameObject.SetActive(false);
        Hide();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        ObjectPool.Instance().Clear();
        Application.LoadLevel("Loading");
    }

    public void OnBnClickChangeName()
    {
        // Emu mode uses the in-game input panel, while other SDK types hand the account switch to
        // the SDK.
        if (SDKEventMgr.Instance.curType == SDK_TYPE.Emu)
        {
            _trInput.InitShow(true);
        }
        else
        {
            SDKEventMgr.Instance.CurSDK.OnChangeAccount();
        }
    }

    public void OnBnClickChangeServer()
    {
        // Picking a server in this panel raises its change event, which reformats the server label
        // through _event__eventChangeServerId.
        _trServerList.InitShow(true);
    }

    private void OnEnterGameLogin(bool bNeedShowChooseHero)
    {
        LoginManager.Instance._event._eventLoginSuccess -= new LoginManager.LoginManagerEvent.OnLoginSuccess(OnEnterGameLogin);

        if (bNeedShowChooseHero)
        {
            _trChooseChar.InitShow(true);
        }
        else
        {
           EnterMainFrame();
        }
    }

    private void _event__eventLoginAccountSuccess()
    {
        // Closes the input panel and refreshes the name. The server connect only follows when the
        // login was started from the Enter button.
        _trInput.InitShow(false);
        UpdateShowUserName();

        if (_bLoginAccountByClickEnter)
        {
            LoginManager.Instance.Req_ConnetLogin(LoginManager.Instance._nServerId);
        }
    }

    private void _event__eventRegisterAccountSuccess()
    {
        // Closes the register panel and refreshes the name label; no server connect follows here.
        _trRegister.InitShow(false);
        UpdateShowUserName();
    }

    private void _event__eventLoginSuccess(bool bShowChooseHero)
    {
        // The login result decides the next step: true opens character selection, false goes
        // straight to the main scene.
        if (bShowChooseHero)
        {
            _trChooseChar.InitShow(true);
        }
        else
        {
            EnterMainFrame();
        }
    }

    private void _event__eventChangeServerId()
    {
        // The event carries no arguments, so the new id is read back from LoginManager and
        // formatted the same way as in InitShow_Server.
        int nServerId = LoginManager.Instance._nServerId;
        ServerConfig.Params param = ServerConfig.dic[nServerId];
        _lbServer.text = string.Format(Localization.Get("denglu_areaqufuwuqi"), nServerId, Localization.Get(param.serverName));
    }

    private void _event__eventConnectServer(bool bSuccess)
    {
        if (bSuccess)
        {
          
        }
    }

    private void _event__eventRegisterSuccess()
    {
        _trChooseChar.InitShow(true);
    }

    private void _event__eventRegisterSuccessSuccess()
    {
        // A successful character registration goes straight to the main scene without sending
        // another login request.
        Debug.LogWarning("<color=orange>[Warning]</color>---注册角色成功，再发送登录？？？");

        EnterMainFrame();
    }

    private void UpdateShowUserName()
    {
        // Outside Emu mode the label shows a localized status text; in Emu mode it shows whatever
        // name LoginManager holds.
        if (SDKEventMgr.Instance.curType != SDK_TYPE.Emu)
        {
            if (SDKEventMgr.Instance.CurSDK.IsLogin())
            {
                LoginManager.Instance._strUserName = Localization.Get("yidenglu");
            }
            else
            {
                LoginManager.Instance._strUserName = Localization.Get("weidenglu");
            }
        }
        _lbName.text = LoginManager.Instance._strUserName;
    }

}

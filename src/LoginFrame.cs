/*
 * Drives the login screen: the player picks a server, connects, then logs in or registers, may
 * pick a starting hero, and finally loads the "Loading" scene. Server replies arrive through
 * events on GlobalDelegate and PublicHolder.Instance.NetWorkCallBack; each handler unsubscribes
 * itself, decodes a protobuf buffer and sets boolean flags, and Update polls those flags each
 * frame to run the matching After* step that switches panels. Panels are shown or hidden by
 * scaling their Transforms between one and zero. Credentials sit in private fields filled by input
 * callbacks and are saved to PlayerPrefs under keys built from the chosen server name, so
 * SetUserInfoPath must run before they are read or written.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.IO;
using System.Collections.Generic;

public class LoginFrame : IFrame
{
    /// <summary>
    /// Popup of server names; SetServerPopListItems replaces its items and its onChange calls
    /// OnItemSeleted.
    /// </summary>
    public UIPopupList ServerPopList;
    public UIInput UserNameInput_Login;
    public UIInput PasswordInput_Login;
    public UIInput UserNameInput_Register;
    public UIInput NicknameInput_Register;
    public UIInput PasswordInput_Register;
    /// <summary>
    /// Panels are toggled by localScale (Vector3.one to show, Vector3.zero to hide), so their
    /// objects stay active while hidden.
    /// </summary>
    public Transform TrChooseServer;
    public Transform TrLogin;
    public Transform TrRegister;
    public Transform TrLoadingBar;
    public Transform TrChooseHero;
    public Transform TrChooseHeroBK;
    /// <summary>
    /// Hero id sent by OnClickChooseHero; it starts at 101, the value OnClickHero assigns for
    /// "Heroine", and becomes 102 after a click on "Hero".
    /// </summary>
    int chooseHeroIndex = 101;
    List<string> ServerPopListItems = new List<string>();

    /// <summary>
    /// The login and register inputs write into these same fields, so whichever input changed last
    /// wins; ShowRegister clears them.
    /// </summary>
    private string UserName = string.Empty;
    private string Password = string.Empty;
    private string NickName = string.Empty;

    /// <summary>
    /// PlayerPrefs keys, empty until SetUserInfoPath builds them from the current server name.
    /// </summary>
    private string Path_UserName = string.Empty;
    private string Path_Password = string.Empty;
    private string Path_NickName = string.Empty;

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        // Every input is hooked on onChange, so the fields follow each change rather than waiting
        // for a submit.
        EventDelegate.Add(ServerPopList.onChange, OnItemSeleted);
        EventDelegate.Add(UserNameInput_Login.onChange, OnSubmitUserName_Login);
        EventDelegate.Add(PasswordInput_Login.onChange, OnSubmitPassWord_Login);
        EventDelegate.Add(UserNameInput_Register.onChange, OnSubmitUserName_Register);
        EventDelegate.Add(NicknameInput_Register.onChange, OnSubmitNickNmae_Register);
        EventDelegate.Add(PasswordInput_Register.onChange, OnSubmitPassword_Register);
    }

    /// <summary>
    /// Flags are set by network handlers and consumed in Update; each is cleared before its
    /// follow-up step runs, so the step runs once per reply.
    /// </summary>
    private bool isConnect2Server = false;
    private bool isRegisterSuccess = false;
    /// <summary>
    /// Set by OnRegisterSuccessed once the user-info reply is decoded, or directly by OnClickLogin
    /// when the account has no hero yet.
    /// </summary>
    private bool isLoginInfoReturned = false;
    private bool isLoginSucessed = false;
    /// <summary>
    /// True when the login reply shows an existing hero or a hero choice succeeded; decides between
    /// loading the main scene and showing the hero panel.
    /// </summary>
    private bool isChoosenHero = false;
    private bool isChooseHeroReturned = false; 
    // Update is called once per frame
    void Update()
    {
        
        if (isConnect2Server)
        {
            isConnect2Server = false;
            AfterConnect2Server();
        }
        // Registration moves on as soon as the register reply succeeds; isLoginInfoReturned is
        // cleared so an earlier user-info reply is not counted toward a later hero choice.
        if (isRegisterSuccess)
        {
            isRegisterSuccess = false;
            isLoginInfoReturned = false;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            AfterRegisterSuccessed();
        }
        // Login finishes only when both the login reply and the user-info reply have arrived, in
        // either order.
        if (isLoginSucessed && isLoginInfoReturned)
        {
            isLoginSucessed = false;
            isLoginInfoReturned = false;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            AfterLoginSuccess();
        }
        // A hero choice likewise waits for both the hero reply and a fresh user-info reply, which
        // OnClickChooseHero subscribes for.
        if (isChooseHeroReturned && isLoginInfoReturned)
        {
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            isLoginInfoReturned = false;
            isChooseHeroReturned = false;
            AfterChooseHero();
        }
    }

    //分割线，以上为游戏流程的帧回调
    public void SetServerPopListItems(List<string> _ServerPopListItems)
    {
        // The list itself is kept; if the popup is not assigned yet, the items are only stored in
        // the field.
        ServerPopListItems = _ServerPopListItems;
        if (null != ServerPopList)
        {
           ServerPopList.items = ServerPopListItems;
        }
    }
  
    public void OnItemSeleted()
    {
        // UIPopupList.current is the popup that raised the event; the chosen name is passed on to
        // ServerChangedEvent.
        PublicHolder.Instance.GlobalData.Logger("The Current Seletion is " + UIPopupList.current.value, false);
        GlobalDelegate.Instacne().ServerChangedEvent(UIPopupList.current.value);
    }
    public void OnSubmitUserName_Login()
    {
        // UIInput.current is the input that raised onChange.
        UserName = UIInput.current.value;
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName, false);
    }
    public void OnSubmitPassWord_Login()
    {
        Password = UIInput.current.value;
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName, false);
    }
    public void OnSubmitUserName_Register()
    {
        UserName = UIInput.current.value;
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName + "the nickname is"+NickName, false);
    }
    public void OnSubmitNickNmae_Register()
    {
        NickName = UIInput.current.value;
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName + "the nickname is" + NickName, false);
    }
    public void OnSubmitPassword_Register()
    {
        Password = UIInput.current.value;
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName + "the nickname is" + NickName, false);
    }

    public void ConnectServer()
    {
        PublicHolder.Instance.GlobalData.EnableServer();
        // The wait circle shown here is hidden again in OnConnectServer.
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

        // Removing before adding keeps a single subscription however often this is called; the
        // same pattern is used for every network event below.
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnectServer;
        GlobalDelegate.Instacne().Connect2Server_Event += OnConnectServer;
    }
    private void OnConnectServer(bool isSuccess)
    {
        // The handler removes itself, so it handles one reply per ConnectServer call; on failure
        // only the wait circle is hidden and the server panel stays.
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= OnConnectServer;
        if(!isSuccess)
        {
            return;
        }
        else
        {
            // Only the flag is set here; the panel change is deferred to Update.
            this.isConnect2Server = isSuccess;
        }
    }
    private void AfterConnect2Server()
    {
        TrChooseServer.localScale = Vector3.zero;
        TrRegister.localScale = Vector3.zero;

        // Keys must be built for the selected server before ReadUserInfo reads them.
        SetUserInfoPath();
        ReadUserInfo();
    }
    private void ReadUserInfo()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, so on a first visit to
        // a server the fields stay empty and the inputs are not prefilled.
        UserName = PlayerPrefs.GetString(Path_UserName);
        Password = PlayerPrefs.GetString(Path_Password);
        NickName = PlayerPrefs.GetString(Path_NickName);
        PublicHolder.Instance.GlobalData.Logger("the user name is " + UserName, false);
        // The login inputs are prefilled only when both a name and a password were saved.
        if (string.Empty != UserName && string.Empty != Password)
        {
            UserNameInput_Login.value = UserName;
            PasswordInput_Login.value = Password;
        }

        TrLogin.localScale = Vector3.one;
    }
    private void SetUserInfoPath()
    {
        // For a server named "S1" this gives the keys "S1_username", "S1_password" and
        // "S1+nickname".
        Path_UserName = (PublicHolder.Instance.GlobalData.myServerName + "_username").ToString();
        Path_Password = (PublicHolder.Instance.GlobalData.myServerName + "_password").ToString();
        Path_NickName = (PublicHolder.Instance.GlobalData.myServerName + "+nickname").ToString();
    }
    private void SetUserPrefs()
    {
        // Each write has its own try block, so a PlayerPrefsException on one key is logged and the
        // remaining keys are still written.
        try
        {
            PlayerPrefs.SetString(Path_UserName, UserName);
        }
        catch (PlayerPrefsException e)
        {
            PublicHolder.Instance.GlobalData.Logger("[error]set playerprefs fails: " + e.Message + e.StackTrace, false);
        }
        try
        {
            PlayerPrefs.SetString(Path_Password, Password);
        }
        catch (PlayerPrefsException e)
        {
            PublicHolder.Instance.GlobalData.Logger("[error]set playerprefs fails: " + e.Message + e.StackTrace, false);
        }
        try
        {
            PlayerPrefs.SetString(Path_NickName, NickName);
        }
        catch (PlayerPrefsException e)
        {
            PublicHolder.Instance.GlobalData.Logger("[error]set playerprefs fails: " + e.Message + e.StackTrace, false);
        }
        
    }
 
    public void ClickLogin()
    {
        // Three replies are awaited: the login result, the user info and the extra info.
        PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
        PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event += OnClickLogin;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        // Sends UserName with the current SDK type; replies arrive through the events subscribed
        // above.
        ClientProvider.ClientAssistant.Instance().LoginReq(UserName, SDKEventMgr.Instance.curType, true);
        PublicHolder.Instance.GlobalData.Logger("the username is " + UserName, false);
    }
    private void OnClickLogin(bool isSuccess, byte[] buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Login_Event -= OnClickLogin;
        if (!isSuccess)
        {
            return;
        }
        // The buffer holds a protobuf-net payload decoded as login_resp.
        MemoryStream ms = new MemoryStream(buffer);
        sysaria.login_resp data = Serializer.Deserialize<sysaria.login_resp>(ms);
        // Only ret 0 continues; any other value drops the info handlers, hides the circle and
        // shows the code for 2 seconds.
        if (data.ret == 0)
        {
            PlayerInfo.Instance().SetPlayerID((int)data.playerid);
            // inithero 0 means no hero yet: the info handlers are dropped and isLoginInfoReturned
            // is set at once, so Update goes to the hero panel without waiting for user info.
            // Otherwise Update waits for OnRegisterSuccessed.
            if (data.inithero == 0u)
            {
                isChoosenHero = false;
                PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
                PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
                isLoginInfoReturned = true;
            }
            else
            {
                isChoosenHero = true;
            }
            isLoginSucessed = true;
        }
        else
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
            PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(data.ret, 2f);
        }
    }
    private void AfterLoginSuccess()
    {
        // Credentials are saved only after a successful login, under the keys built in
        // AfterConnect2Server.
        SetUserPrefs();
        PublicHolder.Instance.GlobalData.Logger("============>OnClickLogin!", false);
        TrChooseServer.localScale = Vector3.zero;
        TrLogin.localScale = Vector3.zero;

        // With a hero, the frame hides, "MainFrame" is recorded as the target scene, the object
        // pool is cleared and the intermediate "Loading" scene is loaded.
        if (isChoosenHero)
        {
            this.Hide();
            PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
            ObjectPool.Instance().Clear();
            Application.LoadLevel("Loading");
        }
        else
        {
            ShowChooseHero();
        }
        // The heartbeat starts on both paths, including the hero panel.
        PublicHolder.Instance.CallbackEvent.StartHeartBeat();
        PublicHolder.Instance.LogoutMessageFromServer();
    }
    private void OnLoadingMainFrame()
    {
        // Asks the registered loading frame to switch to "Test_MainFrame" with 0 as the second
        // argument; does nothing when GetFrame returns null.
        IFrame iframe = CommonUIManager.Instance.GetFrame( ID_FRAME.ID_LOADINGFRAME);
        if (null != iframe)
        {
            LoadingFrame loadingFrame = iframe as LoadingFrame;
            loadingFrame.ChangeSceneTest("Test_MainFrame", 0f);
        }
            
    }
    public void ShowRegister()
    {
        TrChooseServer.localScale = Vector3.zero;
        TrLogin.localScale = Vector3.zero;
        TrRegister.localScale = Vector3.one;
        // Cleared so values typed on the login panel do not carry into registration.
        UserName = string.Empty;
        Password = string.Empty;
        NickName = string.Empty;
    }
    public void ClickRegister()
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
        PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event += OnClickRegister;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;

        // Sends name, nickname, password and SDK type; the same user-info and extra-info handlers
        // as login are subscribed.
        ClientProvider.ClientAssistant.Instance().RegisterRole(UserName, NickName, Password, SDKEventMgr.Instance.curType, true);
    }
    private void OnClickRegister(bool isSuccess,byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Register_Event -= OnClickRegister;
        PublicHolder.Instance.GlobalData.Logger("the register ", false);
        if (!isSuccess)
        {
            return;
        }
        MemoryStream _ms = new MemoryStream(_buffer);
        sysaria.regrole_resp data = Serializer.Deserialize<sysaria.regrole_resp>(_ms);
        PublicHolder.Instance.GlobalData.Logger("the ret is "+data.ret, false);
        // Success stores the player id and sets isRegisterSuccess; Update then runs
        // AfterRegisterSuccessed without waiting for user info.
        if (0 == data.ret)
        {
            PlayerInfo.Instance().SetPlayerID((int)data.playerid);
            this.isRegisterSuccess = true;
        }
        
        else if(5 == data.ret)
        {
            // Code 5 and every other nonzero code are handled alike: handlers dropped, circle
            // hidden, and the code with its albeza_errordef name shown for one second; only the
            // log text differs.
            PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
            PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("the error code is "+data.ret+" "+(selrinix.albeza_errordef)data.ret, 1f);
            PublicHolder.Instance.GlobalData.Logger("the repeatnick ", false);
        }
        else
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
            PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("the error code is " + data.ret + " " + (selrinix.albeza_errordef)data.ret, 1f);
            PublicHolder.Instance.GlobalData.Logger("the register error other", false);
        }
    }

    private void OnPlayerExtraInfo(bool isSuccess, byte[] _buffer)
    {
        // Extra info fills the storage, resource, item-building and arena managers and two VIP
        // counters; no flag is set, so Update never waits for it.
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
        if (!isSuccess)
        {
            return;
        }

        MemoryStream _ms = new MemoryStream(_buffer);
        sysaria.player_init_extrainfo_resp msg = Serializer.Deserialize<sysaria.player_init_extrainfo_resp>(_ms);

        Building_StorageMgr.Instance.InitData(msg);
        Building_ResCreatorMgr.Instance.Init(msg);
        MakeItemBuildingManager.Instance().InitData(msg);
        ArenaManager.Instance.InitDefArray(msg);

        VIPManager.Instance.SetBuyGoldTimes((int)msg.vipbuyttimes);
        VIPManager.Instance.SetPvPTimes((int)msg.viprartimes);
    }

    private void OnRegisterSuccessed(bool isSuccess, byte[] _buffer)
    {
        // The handler removes itself even on failure, and a failed reply leaves
        // isLoginInfoReturned unset, so Update does not finish a login or hero choice.
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        if(!isSuccess)
        {
            return;
        }
        
        //20130817，下面处理返回的信息。
        MemoryStream _ms = new MemoryStream(_buffer);
        sysaria.login_userinfo_resp _serverData = Serializer.Deserialize<sysaria.login_userinfo_resp>(_ms);

        // One login_userinfo_resp fills bank, player, guide, battle array, building upgrade and
        // VIP state.
        BankInfo.Instance().CreatBank(_serverData);
        PlayerInfo.Instance().SetPlayerID((int)_serverData.id);
        PlayerInfo.Instance().SetPlayerLevel((int)_serverData.level);
        PlayerInfo.Instance().SetPlayerExp((int)_serverData.exp);
        PlayerInfo.Instance().SetPlayerNickName(_serverData.nick);
        PlayerInfo.Instance().SetPlayerLoginCode(_serverData.logincode);
        PlayerInfo.Instance().SetPlayerHeadIconID((int)_serverData.headimg);
        PlayerInfo.Instance().SetPlayerHeadFrameID((int)_serverData.headframe);

        GuideManager.Instance.UpdateSeqIndex((int)_serverData.guidesn);

        // The three hero ids from the reply form the battle array.
        HeroInfo.Instance().OnSetBattleArray((int)_serverData.array_hero_1, (int)_serverData.array_hero_2, (int)_serverData.array_hero_3);
        //20130817，建筑升级信息
        Building_Upgrade.Instance.InitInfo(_serverData);
        VIPManager.Instance.ResetVIPLevel((int)_serverData.vip);
        VIPManager.Instance.SetHasGainFirstChargeAward((int)_serverData.frtrecv);
        VIPManager.Instance.SetIsCharged((int)_serverData.isfstcharg);
        PublicHolder.Instance.GlobalData.Logger("the register return is" + _serverData.id, false);
        // Set last, after all the state above is filled.
        isLoginInfoReturned = true;
    }
    private void AfterRegisterSuccessed()
    {
        TrChooseServer.localScale = Vector3.zero;
        TrLogin.localScale = Vector3.zero;

        // Keys are built from the current server name before the registered credentials are saved.
        SetUserInfoPath();
        SetUserPrefs();
        
        PublicHolder.Instance.CallbackEvent.StartHeartBeat();
        // The register path does not set isChoosenHero itself, so this uses whatever an earlier
        // login or hero reply left, false by default.
        if (isChoosenHero)
        {
            this.Hide();
            PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
            ObjectPool.Instance().Clear();
            Application.LoadLevel("Loading");
        }
        else
        {
            ShowChooseHero();
        }
    }

    /// <summary>
    /// Hides the other three panels and shows only the hero panel.
    /// </summary>
    private void ShowChooseHero()
    {
        TrChooseServer.localScale = Vector3.zero;
        TrLogin.localScale = Vector3.zero;
        TrRegister.localScale = Vector3.zero;
        TrChooseHero.localScale = Vector3.one;
    }
    public void OnClickHero(Transform _hero)
    {
        // Moves the highlight background onto the clicked hero.
        TrChooseHeroBK.localPosition = _hero.localPosition;

        // Any other object name leaves chooseHeroIndex unchanged.
        if(_hero.gameObject.name == "Hero")
        {
            chooseHeroIndex = 102;
        }
        else if (_hero.gameObject.name == "Heroine")
        {
            chooseHeroIndex = 101;
        }
        Debug.Log(chooseHeroIndex);
    }
    public void OnClickChooseHero()
    {
         PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event -= OnChooseHero;
        PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event += OnChooseHero;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event -= OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_LoginInfo_Event += OnRegisterSuccessed;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event -= OnPlayerExtraInfo;
        PublicHolder.Instance.NetWorkCallBack.Callback_Init_ExInfo_Event += OnPlayerExtraInfo;
        PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
        // Sends the player id set by the login or register reply together with the chosen hero id.
        ClientProvider.ClientAssistant.Instance().InitPlayerHero((uint)PlayerInfo.Instance().playerId, (uint)chooseHeroIndex, true);
    }
    private void OnChooseHero(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_InitPlayerHero_Event -= OnChooseHero;
        if(!isSuccess)
        {
            return;
        }
        MemoryStream _ms = new MemoryStream(_buffer);
        sysaria.initplayerhero_resp data = Serializer.Deserialize<sysaria.initplayerhero_resp>(_ms);
        // Success sets both flags; Update still waits for isLoginInfoReturned from the user-info
        // reply. Failure hides the circle and shows the code for 2 seconds.
        if (0 == data.ret)
        {
            isChooseHeroReturned = true;
            isChoosenHero = true;
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(data.ret, 2f);
            //error
        }
    }
    private void AfterChooseHero()
    {
        // Same scene hand-off as the existing-hero path in AfterLoginSuccess.
        this.Hide();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
        ObjectPool.Instance().Clear();
        Application.LoadLevel("Loading");
    }
    public UIProgressBar loadingProgress;

    /// <summary>
    /// toProgress is the target percent and displayProgress the shown one, raised by one per frame
    /// toward it; both start at zero and are never reset.
    /// </summary>
    int toProgress;
    int displayProgress;
    public void ChangeSceneTest()
    {
        StartCoroutine(StartLoading("game"));
    }
    IEnumerator StartLoading(string _sceneName)
    {

        //释放内存
        ObjectPool.Instance().Clear();
        
        AsyncOperation op = Application.LoadLevelAsync(_sceneName);
        // With activation held back, Unity's load progress stops at 0.9, which is why the first
        // loop ends there.
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            // For progress 0.45, toProgress is 45 and the bar climbs one percent per frame from
            // its current value up to 45.
            toProgress = (int)(op.progress * 100);
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                SetProgressBar(displayProgress);
                Debug.Log(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }//一级进度

        // Once loading reaches 0.9, the bar animates from about 90 to 100.
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetProgressBar(displayProgress);
            yield return new WaitForEndOfFrame();
        }//二级进度


        // The scene activates only after the bar has reached 100.
        op.allowSceneActivation = true;
    }

    void SetProgressBar(int _precent)
    {
        // Maps percent to the 0–1 slider range; 50 gives 0.5.
        loadingProgress.value = _precent / 100f;
    }

}

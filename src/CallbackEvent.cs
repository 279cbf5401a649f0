/*
 * Runs the network wait indicator, the on-screen network messages and a repeating heartbeat from
 * one MonoBehaviour that is kept across scene loads. Callers and event handlers only set flags
 * such as isShowWaitCircle, isHideWaitCircle, isNetDisconnectted or the heartbeat requests. Update
 * polls those flags each frame and does the Unity work. A show request creates the circle at once,
 * reveals it after flNotShowCircleTime, and switches it to the reconnect view once flWaitTimeout
 * has passed since the request. The heartbeat coroutine restarts itself every flHeartBeatTime and
 * records replies in isHeartBeat until StopHeartBeat ends it.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;

public class CallbackEvent : MonoBehaviour {

    //服务器继续发送数据和中断时限
    public float flWaitTimeout = 5.0f; 

    //服务器发送数据后多长时间显示菊花
    public float flNotShowCircleTime = 0.3f;

    //播出菊花计时器开始
    private bool isWaitCountingDown = false;
    //菊花是否注册
    private bool isShowWaitCircleProcess = false;

    //IsSendMessage是否已经开始
    private bool mIsShowWaitCircle = false;
    /// <summary>
    /// Setting this true clears the hide request, and setting isHideWaitCircle true clears this
    /// one, so at most one of the two is pending when Update reads them.
    /// </summary>
    public bool isShowWaitCircle
    {
        set
        {
            mIsShowWaitCircle = value;
            if (value == true)
            {
                mIsHideWaitCircle = false;
            }
        }
        get
        {
            return mIsShowWaitCircle;
        }
    }

    //IsSendMessage是否已经结束
    private bool mIsHideWaitCircle = false;
    public bool isHideWaitCircle
    {
        set
        {
            mIsHideWaitCircle = value;
            if (value == true)
            {
                mIsShowWaitCircle = false;
            }
        }
        get
        {
            return mIsHideWaitCircle;
        }
    }

    //是否断线
    public bool isNetDisconnectted = false;

    //发送记时
    private float flStartWaitTime = 0.0f;

    //菊花记时
    private float flRealStartWaitTime = 0.0f;


    //菊花资源
    public GameObject waitingCircle;
    private GameObject myWaitingCircle;

    //网路信息通用资源
    public GameObject networkMessage;
    private GameObject myNetworkMessage;
    //在另外一个地方重新登录
    public GameObject reLoginMessage;
    private GameObject myReLoginMessage;


    //握手包逻辑
    public bool isHeartBeat = false; //握手包标记
    public float flHeartBeatTime; //握手包时间
    public bool isInHeartBeat = false; //是否在握手中

    //异步请求要求
    public bool isNeedStartHeartBeat = false;
    public bool isNeedStopHeartBeat = false;

    /// <summary>
    /// False from the moment a heartbeat is sent until OnHeartBeat runs; HeartBeat reads it to tell
    /// that the previous beat got no reply.
    /// </summary>
    private bool isHeartBeatReturned = true;

    //初始化数据
    public void InitAllMembers()
    {
        // Removing the handler before adding it means a second call still leaves a single
        // OnDisconnectNet subscription.
        DontDestroyOnLoad(gameObject);

        //删除
        GlobalDelegate.Instacne().NotNetwork_Event -= OnDisconnectNet;

        //注册断开事件
        GlobalDelegate.Instacne().NotNetwork_Event += OnDisconnectNet;
    }

    void OnDestroy()
    {
        //删除握手断开事件
        PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event -= OnHeartBeat;

        StopAllCoroutines();

        //删除自己事件
        GlobalDelegate.Instacne().NotNetwork_Event -= OnDisconnectNet;
    }

    private void Update()
    {
        // Nothing runs until GlobalData exists; pending flags stay set and are handled on a later
        // frame.
        if (PublicHolder.Instance.GlobalData == null)
        {
            return;
        }

        //断网
        if (isNetDisconnectted)
        {
            StopHeartBeat();

            isNetDisconnectted = false;
        }
        //关闭菊花
        if (isHideWaitCircle)
        {
            HideWaitCircle();

            // Clearing every stage here stops a later frame from revealing the circle or showing
            // the reconnect view for a request that has already ended.
            isHideWaitCircle = false;
            isShowWaitCircleProcess = false;
            isWaitCountingDown = false;
        }
        //开始菊花流程
        if (isShowWaitCircle)
        {
            // Start of both timers. With the default values, a request at realtime 10.0 creates
            // the circle here, reveals it after 10.3, and replaces it with the reconnect view from
            // 15.0 unless a hide request comes first. realtimeSinceStartup ignores Time.timeScale,
            // so slowing or pausing the game does not stretch these waits.
            flStartWaitTime = Time.realtimeSinceStartup;

            isShowWaitCircle = false;
            ShowWaitCircle();
            //进入流程
            isShowWaitCircleProcess = true;
        }
        //菊花流程
        if (isShowWaitCircleProcess && (Time.realtimeSinceStartup - flStartWaitTime) > flNotShowCircleTime)
        {
            //开始菊花计时
            isWaitCountingDown = true;
            //离开流程
            isShowWaitCircleProcess = false;

            //显示菊花
            RealShowWaitingCircle();
        }

        //判断菊花结束
        if (isWaitCountingDown && (Time.realtimeSinceStartup - flStartWaitTime) >= flWaitTimeout)
        {
            //离开计时器
            isWaitCountingDown = false;

            //显示菊花提示菜单
            ShowNetWaitingBoard();

            isNetDisconnectted = false;
        }

        //异步发送开始握手
        if (isNeedStartHeartBeat)
        {
            // Start and stop requests are only flags, so StartCoroutine and StopAllCoroutines run
            // from Update; clearing the flag first makes each request run once.
            isNeedStartHeartBeat = false;
            StartHeartBeat();
        }

        //异步发送停止握手
        if (isNeedStopHeartBeat)
        {
            isNeedStopHeartBeat = false;
            StopHeartBeat();
        }
    }

    //设置服务器返回性的开始时间
    public void SetStartWaitTime()
    {
        flRealStartWaitTime = Time.realtimeSinceStartup;
    }

    //显示菊花
    public void ShowWaitCircle()
    {
        //删除原有的菊花
        if (null != myWaitingCircle)
        {
            Destroy(myWaitingCircle); 
        }
        if (null != waitingCircle)
        {
            // The copy is parented to the UI camera's object through NGUITools.AddChild;
            // RealShowWaitingCircle and ShowNetWaitingBoard later act on this same instance.
            myWaitingCircle = NGUITools.AddChild(UICamera.mainCamera.gameObject, waitingCircle);
        }
    }

    //内部显示菊花
    private void RealShowWaitingCircle()
    {
        if (null != myWaitingCircle)
        {
            myWaitingCircle.GetComponent<WaitingCircle>().ShowWaitingCircle();
        }
    }

    //菊花消失
    public void HideWaitCircle()
    {
        if (null != myWaitingCircle)
        {
            // Unity's equality check treats a destroyed object as null, so later null checks on
            // myWaitingCircle skip it once destruction completes.
            Destroy(myWaitingCircle); 
        }
    }

    //当断线
    void OnDisconnectNet()
    {
        isNetDisconnectted = true;
    }

    //显示网络断线提示
    public void ShowNetDisconnectBoard()
    {
        //写Log
        PublicHolder.Instance.GlobalData.Logger("=================can not connect to server!", false);
    }

    //显示网路等待提示
    public void ShowNetWaitingBoard()
    {
        if (null != myWaitingCircle)
        {
            myWaitingCircle.GetComponent<WaitingCircle>().ShowReConnect();
        }
    }

    //显示一般的网络状态信息
    public void ShowNetMessage(string _message, float _destroyTime = 2.0f)
    {
        //显示小黑窗
        if (null != myNetworkMessage)
        {
            Destroy(myNetworkMessage);
        }
        if (null != networkMessage)
        {
            myNetworkMessage = NGUITools.AddChild(UICamera.mainCamera.gameObject, networkMessage);
            myNetworkMessage.GetComponent<WaitingCircle>().ShowNetMessage();
            myNetworkMessage.GetComponent<WaitingCircle>().ChangeText(_message);
            // The message removes itself after _destroyTime seconds, two by default; a newer
            // message destroys it sooner.
            Destroy(myNetworkMessage, _destroyTime);
        }
    }

    //显示的状态信息
    public void ShowNetMessage(uint _errorCode, float _destroyTime = 2.0f)
    {
        // The text is looked up by key; for example, error code 12 reads the entry ErrorCode_12.
        MessageBox.instance.ShowMessage("" + Localization.Get("ErrorCode_" + _errorCode), _destroyTime);
    }

    //显示的状态信息
    public void ShowNotNetMessage()
    {
        if (null != myNetworkMessage)
        {
            Destroy(myNetworkMessage);
        }
        if (null != networkMessage)
        {
            myNetworkMessage = NGUITools.AddChild(UICamera.mainCamera.gameObject, networkMessage);
            myNetworkMessage.GetComponent<WaitingCircle>().ShowWaitingCircle();
            myNetworkMessage.GetComponent<WaitingCircle>().ChangeText("请检查你的网络！");
            Destroy(myNetworkMessage, 1.0f);
        }
    }
    //显示异地登录提示
    public void ShowReLoginMessage()
    {
        //显示小黑窗
        if (null != myReLoginMessage)
        {
            Destroy(myReLoginMessage);
        }
        if (null != reLoginMessage)
        {
            // Unlike the network messages, this one has no timed Destroy and stays until it is
            // replaced.
            myReLoginMessage = NGUITools.AddChild(UICamera.mainCamera.gameObject, reLoginMessage);
        }
    }

    //开始握手
    public void StartHeartBeat()
    {
        Debug.LogWarning("StartHeartBeat!");

        isInHeartBeat = true;

        // Each HeartBeat run starts its successor, so this one call keeps beats going until
        // StopHeartBeat.
        StartCoroutine(HeartBeat());
    }

    //停止握手
    public void StopHeartBeat()
    {
        Debug.LogWarning("Stop Heart Beat!");

        // Nothing happens unless a heartbeat is running. StopAllCoroutines ends every coroutine on
        // this component, which breaks the HeartBeat chain.
        if (isInHeartBeat)
        {
            isInHeartBeat = false;
            isHeartBeat = false;
            StopAllCoroutines();

            //删除握手断开事件
            PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event -= OnHeartBeat;
        }
    }

    IEnumerator HeartBeat()
    {
        // If the previous beat never got a reply, its handler is dropped and isHeartBeat is
        // cleared.
        if (!isHeartBeatReturned)
        {
            PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event -= OnHeartBeat;
            isHeartBeat = false;
        }

        //删除握手断开事件
        PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event -= OnHeartBeat;

        // Removing before adding keeps a single OnHeartBeat subscription however many beats are
        // outstanding.
        PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event += OnHeartBeat;
        ClientProvider.ClientAssistant.Instance().HeartBeat(true);
        isHeartBeatReturned = false;

        yield return new WaitForSeconds(flHeartBeatTime);

        //发送握手
        StartCoroutine(HeartBeat());
    }

    //心跳返回
    void OnHeartBeat(bool isSuccess, byte[] buffer)
    {
        // Every reply, failed or not, decrements HeartBeatOff and drops this handler; HeartBeat
        // subscribes it again for the next beat.
        ClientProvider.ClientAssistant.Instance().HeartBeatOff--;

        PublicHolder.Instance.NetWorkCallBack.Callback_HeartBeat_Event -= OnHeartBeat;
        isHeartBeatReturned = true;

        if (!isSuccess)
        {
            isHeartBeat = false;

            return;
        }

        System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
        // The buffer is read as a heartbeat_req. isHeartBeat is set only when its msgid is the
        // heartbeat id, and otherwise keeps its value.
        wind_common.heartbeat_req req = Serializer.Deserialize<wind_common.heartbeat_req>(stream);

        if (req.msgid == wind_common.wind_commonmsgid.GAME_MSGID_HEART_BEAT)
        {
            isHeartBeat = true;
        }
    }

    //重新连接网络
    void ClickReconnectNet()
    {
    }

    //服务器返回网路状态
    void OnNetStatusChange(bool isSuccess)
    {
    }
}

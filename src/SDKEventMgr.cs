/*
 * Keeps one persistent manager object that picks an SDK back end at startup and reacts to logout.
 * Awake renames its object, claims the static instance or destroys a duplicate, then adds the
 * chosen SDKEventBase subclass as a component on the same object and subscribes to that
 * component's logout event, which calls PublicHolder.Instance.RealKick. InitSDK depends on Awake
 * having set the back end, and OnDestroy removes the subscription.
 */
using UnityEngine;

/*
 该脚本需要挂接在一个gameobject对象上，该对象并且不能Destroy，即便切换场景，逻辑中需要调用的一些SDK事件，如果处理登录，切换帐号等，都需要用到
 
 注意：对于移动端与PC端共用的逻辑,要考虑 平台区分宏（MOBILE_PLATFORM_SDK | LUA_PLATFORM_PC）
 */

public class SDKEventMgr : MonoBehaviour
{
    // SDK事件的ObjecName
    public static string SDKEVENT_OBJNAME = "SDKEvent";

    static SDKEventMgr _Instance;
    /// <summary>
    /// Null until the first Awake runs; later copies destroy themselves and leave it unchanged.
    /// </summary>
    public static SDKEventMgr Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// This starting value is replaced in Awake by whatever RecognizeSDKType returns.
    /// </summary>
    SDK_TYPE _eType = SDK_TYPE.SDK_7659_IOS;
    public SDK_TYPE curType
    {
        get
        {
            return _eType;
        }
    }

    SDKEventBase _sdkEvent;
    public SDKEventBase CurSDK
    {
        get 
        {
            return _sdkEvent; 
        }
    }

    void Awake()
    {
        // A mismatched object name is corrected here rather than rejected.
        if (0 != string.Compare(SDKEVENT_OBJNAME, gameObject.name))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---SDKEventMgr绑定的对象名称必须为" + SDKEVENT_OBJNAME + " 已经自动修改～～");
            gameObject.name = SDKEVENT_OBJNAME;
        }

        Debug.Log("进入SDKMgr的Awake！！～～～");
        if (null == _Instance)
        {
            _Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // A duplicate returns before a back end is chosen, so it never subscribes, and its
            // OnDestroy finds _sdkEvent null.
            return;
        }


        // 平台会决定我使用什么样的SDK
        string strDefine = string.Empty;
        _eType = RecognizeSDKType(ref strDefine);
        // Only None, SDK_7659_IOS and SDK_ZHPAY_IOS get a back end; any other value logs an error
        // and leaves _sdkEvent null, which InitSDK then reports as a warning.
        switch (_eType )
        {
            case SDK_TYPE.None:
                {
                    _sdkEvent = ToolsUseful.DefaultGetComponent<SDKEvent_Local>(gameObject);
                }
                break;
            case SDK_TYPE.SDK_7659_IOS:
                {
                    _sdkEvent = ToolsUseful.DefaultGetComponent<SDKEvent_7659>(gameObject);
                }
                break;
            case SDK_TYPE.SDK_ZHPAY_IOS:
                {
                    _sdkEvent = ToolsUseful.DefaultGetComponent<SDKEvent_ZHPay>(gameObject);
                }
                break;
            default:
                {
                    Debug.LogError("<color=red>[Error]</color>---SDK Event Not Set !!!!!!!!!!!!!!!!!");
                    return;
                }
        }

        // 默认都是本地的事件
        _sdkEvent._event._eventOnLogoutSDKSuccess += _event__eventOnLogoutSDKSuccess;
    }

    void OnDestroy()
    {
        Debug.Log("销毁SDKManager！～～～");

        if (_sdkEvent != null)
        {
            _sdkEvent._event._eventOnLogoutSDKSuccess -= _event__eventOnLogoutSDKSuccess;
        }
    }

    /// <summary>
    /// 如果切换帐号，需要做一些额外的工作
    /// </summary>
    public void InitSDK()
    {
        Debug.Log("进入SDKEventMgr init SDK");
        if (_sdkEvent != null)
        {
            _sdkEvent.InitSDK();
        }
        else
        {
            Debug.LogWarning("<color=red>[Warning]</color>---SDK Event Is not Set !!!!!");
        }
    }

    // 退出SDK成功
    void _event__eventOnLogoutSDKSuccess()
    {
        Debug.Log("退出SDK，RealKick!");
        PublicHolder.Instance.RealKick();
    }
      

    /// <summary>
    /// 识别当前平台，确定使用什么SDK
    /// </summary>
    /// <param name="strOutSDKDefine">输出：当前SDK的编译</param>
    public static SDK_TYPE RecognizeSDKType(ref string strOutSDKDefine)
    {
        // 如果都没有定义，那么使用本地的Local来代替
        SDK_TYPE eType = SDK_TYPE.None;


        // The method always returns None with an empty define string, so Awake always picks
        // SDKEvent_Local.
        eType = SDK_TYPE.None;
        strOutSDKDefine = string.Empty;

        return eType;
    }
}//end of class SDKEventMgr

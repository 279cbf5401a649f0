/*
 * Base for the SDK back ends. Its default getters return empty strings or null, and IsLogin
 * reports the protected _bIsLogin flag. SDKEventEvent lets listeners subscribe to login-success
 * and logout-success notifications, which subclasses raise.
 */
using UnityEngine;

public partial class SDKEventBase : MonoBehaviour, ISDKEvent
{
    /// <summary>
    /// Read by the default IsLogin; since it is protected, only this class and its subclasses can
    /// set it.
    /// </summary>
    protected bool _bIsLogin;

    public SDKEventEvent _event = new SDKEventEvent();

    public virtual string GetAppKey()
    {
        return string.Empty;
    }

    public virtual string GetUserId()
    {
        return string.Empty;
    }

    public virtual string GetPwd()
    {
        return string.Empty;
    }

    public virtual object GetParam(string strParamKey)
    {
        return null;
    }

    public virtual bool IsLogin()
    {
        return _bIsLogin;
    }

    public class SDKEventEvent
    {
        // 登录SDK成功
        public delegate void OnLoginSDKSuccess();
        public event OnLoginSDKSuccess _eventOnLoginSDKSuccess;

        // 退出SDK成功
        public delegate void OnLogoutSDKSuccess();
        public event OnLogoutSDKSuccess _eventOnLogoutSDKSuccess;

        /// <summary>
        /// Raising with no subscribers does nothing.
        /// </summary>
        public void OnLoginSDKSuccessEvent()
        {
            if (_eventOnLoginSDKSuccess != null)
            {
                _eventOnLoginSDKSuccess();
            }
        }

        public void OnLogoutSDKSuccessEvent()
        {
            if (_eventOnLogoutSDKSuccess != null)
            {
                _eventOnLogoutSDKSuccess();
            }
        }
    }
}//end of class SDKEventBase

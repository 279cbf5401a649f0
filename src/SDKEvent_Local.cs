/*
 * Local test back end. InitSDK loads a user name and password from PlayerPrefs and reports login
 * success at once, and IsLogin is always true. Changing account or logging out immediately raises
 * logout success, which SDKEventMgr turns into RealKick.
 */
using UnityEngine;

public class SDKEvent_Local : SDKEventBase
{
    string _strUserName = string.Empty;
    string _strUserPWD = string.Empty;


    public override void InitSDK()
    {
        // 处理一下本地测试的问题
        if (PlayerPrefs.HasKey("PlayerSaveKey_UserName"))
        {
            _strUserName = PlayerPrefs.GetString("PlayerSaveKey_UserName");
        }
        else
        {
            // A missing key resets the field to empty, so a later InitSDK also clears values
            // loaded earlier.
            _strUserName = string.Empty;
        }

        if (PlayerPrefs.HasKey("PlayerSaveKey_Pwd"))
        {
            _strUserPWD = PlayerPrefs.GetString("PlayerSaveKey_Pwd");
        }
        else
        {
            _strUserPWD = string.Empty;
        }

        // 直接调用登录正确
        _event.OnLoginSDKSuccessEvent();
    }

    public override string GetAppKey()
    {
        return string.Empty;
    }

    public override string GetUserId()
    {
        return _strUserName;
    }

    public override string GetPwd()
    {
        return _strUserPWD;
    }

    public override object GetParam(string strParamKey)
    {
        return null;
    }

    public override bool IsLogin()
    {
        // Ignores _bIsLogin, so callers see a login even before InitSDK runs.
        return true;
    }

    /// <summary>
    /// 切换帐号
    /// </summary>
    public override void OnChangeAccount()
    {
        _event.OnLogoutSDKSuccessEvent();

       
    }

    /// <summary>
    /// 注销，当前只能注销成功
    /// </summary>
    public override void OnLogout()
    {
        _event.OnLogoutSDKSuccessEvent();
    }
}//end of class SDKEvent_Local

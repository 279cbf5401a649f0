using UnityEngine;

/// <summary>
/// Login life cycle of an SDK. The base has no account service: it stays logged out until a
/// subclass logs in, and logging out (or changing account) raises the logout event, which sends
/// the game back to the login scene.
/// </summary>
public partial class SDKEventBase
{
	public virtual void InitSDK()
	{
		Debug.LogWarning("<color=orange>[Warning]</color>---" + GetType().Name + " has no SDK login");
	}

	/// <summary>
	/// 切换帐号
	/// </summary>
	public virtual void OnChangeAccount()
	{
		OnLogout();
	}

	/// <summary>
	/// 注销
	/// </summary>
	public virtual void OnLogout()
	{
		_bIsLogin = false;
		_event.OnLogoutSDKSuccessEvent();
	}
}

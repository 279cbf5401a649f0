/*
 * Account login form. Showing or hiding it clears both fields, and the register button swaps to
 * the register panel. Login sends the name and password to LoginManager only when both are
 * non-empty.
 */
using UnityEngine;

public class Elem_LoginInput : MonoBehaviour
{
	public UIInput _inputName;
	public UIInput _inputPwd;

	public Elem_LoginRegister _trRegister;
	
	string _strUserName = string.Empty;
	string _strPwd = string.Empty;

	public void InitShow(bool bShow)
	{
		gameObject.SetActive(bShow);
		_inputName.value = string.Empty;
		_inputPwd.value = string.Empty;
	}

	public void OnBnClickRegister()
	{
		InitShow(false);
		
		_trRegister.InitShow(true);
	}

	public void OnBnClickLogin()
	{
		_strUserName = _inputName.value;
		_strPwd = _inputPwd.value;

		// If either field is empty, a two-second message is shown and nothing is sent.
		if (_strUserName.Length == 0 || _strPwd.Length == 0)
		{
			MessageBox.instance.ShowMessage(Localization.Get("tishi_mingchengmimaweikong"), 2.0f);
			return;
		}
		
		UnityEngine.Debug.Log("<color=yellow>[ToDo]</color>---OnBnClickLogin userName:" + _strUserName, this);
		LoginManager.Instance.Req_LoginAccountAutoConnect(_strUserName, _strPwd);
	}
	
	public void OnBnClickBk()
	{
		InitShow(false);
	}
}

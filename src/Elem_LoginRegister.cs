/*
 * Account registration form. Showing or hiding it clears all three fields; Back returns to the
 * login form, while Bk only hides this one. Submitting validates the input before asking
 * LoginManager to register.
 */
using UnityEngine;

public class Elem_LoginRegister : MonoBehaviour
{
    public UIInput _inputName;
    public UIInput _inputPwd;
    public UIInput _inputPwdAgain;

    public Elem_LoginInput _trLoginInput;

    public void InitShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        _inputName.value = string.Empty;
        _inputPwd.value = string.Empty;
        _inputPwdAgain.value = string.Empty;
    }

    public void OnBnClickBack()
    {
        InitShow(false);
        _trLoginInput.InitShow(true);
    }

    public void OnBnClickLogin()
    {
        string nickName = _inputName.value;
        // Checks run in order, and the first failure shows its message and stops: name of at least
        // 5 characters, password of at least 6, and matching passwords. For example, a 4-character
        // name fails with the length message formatted with 5.
        if (nickName.Length < 5)
        {
            MessageBox.instance.ShowMessage(string.Format(Localization.Get("tishi_registernamelength"), 5), 2.0f);
            return;
        }

        string pwd = _inputPwd.value;
        if (pwd.Length < 6)
        {
            MessageBox.instance.ShowMessage(string.Format(Localization.Get("tishi_registerpwdlength"), 6), 2.0f);
            return;
        }

        string pwdAgain = _inputPwdAgain.value;
        if (pwd != pwdAgain)
        {
            MessageBox.instance.ShowMessage(Localization.Get("tishi_registerpwdnotsame"), 2.0f);
            return;
        }

        LoginManager.Instance.Req_RegisterAccountAutoConnect(nickName, pwd);
    }

    public void OnBnClickBk()
    {
        InitShow(false);
    }
}

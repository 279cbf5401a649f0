/*
 * Nickname input panel. It keeps mNickName in step with the field, trims typed text to a UTF-8
 * byte limit and fills in random names raised by ChangeNickNameManager. On confirm it runs a
 * series of checks before passing the name to _actionConfirmNickNameSuccess. The random-name
 * listener is attached only while the component is enabled.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Text;

public class Elem_ChangeNickName : MonoBehaviour {

	/// <summary>
	/// Counts UTF-8 bytes rather than characters; a value of 0 or less turns trimming off.
	/// </summary>
	public int characterLimit = 14;

	public UIInput inputField_UIinput = null;
	private string mNickName;

	public System.Action<string> _actionConfirmNickNameSuccess = null;

	private IFrame _parentFrame = null;

	void OnEnable() {
		ChangeNickNameManager.Instance()._event._eventRandomNickName += _event__eventRandomNickName;
	}

	void OnDisable() {
		ChangeNickNameManager.Instance()._event._eventRandomNickName -= _event__eventRandomNickName;
	}
	
	public void Init(IFrame parentFrame) {
		mNickName = PlayerInfo.Instance().playerNickname;
		inputField_UIinput.value = PlayerInfo.Instance().playerNickname;

		EventDelegate.Add(inputField_UIinput.onChange, OnNickNameChanged);
		_parentFrame = parentFrame;
	}
	
	public void OnClickRandomNick() {
		ChangeNickNameManager.Instance().Req_OnGetRandomNick();
	}

	public void OnConfirmNickName() {
		if (string.IsNullOrEmpty(mNickName)) {
			// 提示玩家昵称为空
			MessageBox.instance.ShowMessage(Localization.Get("tishi_nichengweikong"), 2f);
			return;
		}
		if (!CheckValidate(mNickName)) {
			// 昵称中含有特殊符号
			MessageBox.instance.ShowMessage(Localization.Get("tishi_nichengbunengyouteshuzifu"), 2f);
			return;
		}
		// Rejects a name identical to the current one.
		if (string.Compare(mNickName, PlayerInfo.Instance().playerNickname) == 0) {
			// 昵称相同两次
			MessageBox.instance.ShowMessage(Localization.Get("tishi_nichengxiangtong"), 2f);
			return;
		}

		// Counted in bytes, so two CJK ideographs (3 bytes each) total 6 and pass, while five
		// ASCII letters fail.
		int nLength = GetStringByteLength( mNickName );
		if (nLength < 6 || nLength > 21) {
			// 昵称长度不够6 或者超过21长度
			MessageBox.instance.ShowMessage(Localization.Get("tishi_nichengguoduan"), 2f);
			return;
		}

		// 敏感词过滤
		if (ChatWordFilter.Instance().IsHaveStr(mNickName)) {
			MessageBox.instance.ShowMessage(Localization.Get("ErrorCode_6"), 2f);
			return;
		}

		// 进行修改昵称
		if (_actionConfirmNickNameSuccess != null) {
			_actionConfirmNickNameSuccess(mNickName);
		}
	}

	void _event__eventRandomNickName(string strName) {
		inputField_UIinput.value = strName;
		mNickName = strName;
	}

	/// <summary>
	/// 当输入昵称改变的时候
	/// </summary>
	void OnNickNameChanged() {
		string text = UIInput.current.value;
		// Cuts one character at a time from the end until the text fits. With a limit of 14, five
		// ideographs (15 bytes) become four (12 bytes).
		if (characterLimit > 0 && GetStringByteLength( text ) > characterLimit) {
			// 修正字符表示
			do {
				text = text.Substring(0, text.Length - 1);
			} while (GetStringByteLength( text ) > characterLimit);

			UIInput.current.value = text;
		}
		// Read back after trimming so that mNickName matches what the field shows.
		mNickName = UIInput.current.value;
	}

	int GetStringByteLength(string str) {
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        return bytes.Length;
	}

    // 检测玩家输入特殊符号
    bool CheckValidate(string str)
    {
        // Accepts one or more characters from a CJK ideograph range, ASCII letters, digits and
        // underscore only.
        Regex r = new Regex("^[一-龥_a-zA-Z0-9_]+$") ;
        return r.IsMatch(str);
    }
}

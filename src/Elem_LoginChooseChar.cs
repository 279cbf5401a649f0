/*
 * Drives the character-choice screen at login. Showing it hides _initScene, selects the initial
 * hero and asks for a random nickname. Start confirms the nickname through _nickName, whose
 * success callback OnSendRegister sends the register request to LoginManager.
 */
using UnityEngine;

public class Elem_LoginChooseChar : MonoBehaviour {
	
	public Transform _initScene;
	public ExhibitRoleAI _exhibit;
	public Elem_ChooseCharFrame _initHero;
	public Elem_ChangeNickName _nickName;
	public Vector3 _exhibitRoleScale = Vector3.one;

	void Awake()
	{
		// Every role the exhibit loads gets _exhibitRoleScale.
		_exhibit._actionAfterLoad = (role) => 
		{
			role.localScale = _exhibitRoleScale;
		};
	}
	
	void OnEnable()
	{
		_nickName.Init(null);
		
		ChangeNickNameManager.Instance()._event._eventChangeNickName += _event__eventChangeNickName;
		_nickName._actionConfirmNickNameSuccess = OnSendRegister;
	}
	
	void OnDisable()
	{
		ChangeNickNameManager.Instance()._event._eventChangeNickName -= _event__eventChangeNickName;
	}
	
	public void InitShow(bool bShow)
	{
		_initScene.gameObject.SetActive(!bShow);
		gameObject.SetActive(bShow);
		
		if (bShow)
		{
			_initHero.GetComponent<UIToggle>().value = true;
			LoginManager.Instance.OnClickHero(_initHero.HeroId);
			
			_nickName.OnClickRandomNick();
		}
	}
	
	public void OnBnClickBack()
	{
		InitShow(false);
	}
	
	public void OnBnClickStart()
	{
		_nickName.OnConfirmNickName();
	}
	
	void OnSendRegister(string strNickName)
	{
		// Encoding to UTF-8 and decoding back returns the same text, except that invalid UTF-16,
		// such as a lone surrogate, becomes U+FFFD.
		var bytes = System.Text.Encoding.UTF8.GetBytes(strNickName);
		var str = System.Text.Encoding.UTF8.GetString(bytes);
		strNickName = str;
		LoginManager.Instance.Req_ConnectRegister(strNickName);
	}
	
	void _event__eventChangeNickName()
	{
	}
}

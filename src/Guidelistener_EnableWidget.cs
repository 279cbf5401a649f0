using System.Collections;
using UnityEngine;

/// <summary>
/// Passes when a widget of a frame is enabled: first waits for the frame to be open, then polls
/// for the widget at widgetPath under it, active unless includeDeactive is set.
/// </summary>
public class Guidelistener_EnableWidget : GuideListener_Base
{
	private ID_FRAME _idCheck = ID_FRAME.ID_NONE;
	private string _strWidgetPath = string.Empty;
	private bool _bIncludeDeactive = false;
	private MonoBehaviour _monoHanger = null;
	private float _fFindInterval = 0.3f;
	private GameObject _goFindObj = null;

	private GuideListener_OpenFrame _listenerOpenFrame = new GuideListener_OpenFrame();
	private GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

	public override void Clear()
	{
		base.Clear();
		_idCheck = ID_FRAME.ID_NONE;
		_strWidgetPath = string.Empty;
		_bIncludeDeactive = false;
		_monoHanger = null;
		_fFindInterval = 0.3f;
		_listenerOpenFrame.Clear();
		_listenerUpdate.Clear();
	}

	/// <summary>
	/// 参数：
	///			1. ID_FRAME("idCheck") 要检测哪个Frame界面的Widget
	///			2. string("widgetPath") 需要监听的widget在Frame下的路径
	///			3. int或bool("includeDeactive") 是否包含未激活的Widget
	///			4. MonoBehaviour("monoHanger") 运行查找协程的宿主
	///			5. float("interval") 查找间隔, 可选
	/// 找到的widget可通过 "findObj" 取得.
	/// </summary>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		if (!ToolsUseful.GetTableParam<ID_FRAME>(tableParam, "idCheck", ref _idCheck))
		{
			Debug.LogError("<color=red>[Error]</color>---必须指定 idCheck !!!!!!!!!!!!!!!");
		}
		if (!ToolsUseful.GetTableParam<string>(tableParam, "widgetPath", ref _strWidgetPath))
		{
			Debug.LogError("<color=red>[Error]</color>---必须指定 widgetPath !!!!!!!!!!!");
		}
		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---必须指定 monoHanger !!!!!!!!!!!");
		}
		ToolsUseful.GetTableParam<float>(tableParam, "interval", ref _fFindInterval);

		// Sequence data carries the flag as an int (positive means include), other callers as a bool.
		object objDeactive = tableParam["includeDeactive"];
		_bIncludeDeactive = objDeactive is bool ? (bool)objDeactive : (objDeactive is int && (int)objDeactive > 0);

		_listenerOpenFrame.SetListenerData(_idCheck, true, OnFrameOpened);
		// Unscaled polling, so the widget is still found while the game is paused.
		_listenerUpdate.SetListenerData(_monoHanger, CheckFindWidget, OnFindWidget, true, _fFindInterval, null, true);

		return this;
	}

	public override void StartListener()
	{
		base.StartListener();
		_listenerOpenFrame.StartListener();
	}

	public override bool CheckNow()
	{
		return CheckFindWidget();
	}

	/// <summary>
	/// "findObj": the widget's GameObject once found.
	/// </summary>
	public override object GetListenerData(string strKey)
	{
		switch (strKey)
		{
			case "findObj":
				return _goFindObj;
		}
		return base.GetListenerData(strKey);
	}

	/// <summary>
	/// nParam1 is the frame id, strParam1 the widget path under the frame, nParam2 the
	/// include-inactive flag.
	/// </summary>
	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenEnableWidget,
		                                ToolsUseful.Hash(
			"idCheck", (ID_FRAME)config.nParam1,
			"widgetPath", config.strParam1,
			"includeDeactive", config.nParam2,
			"monoHanger", (MonoBehaviour)extraData));
	}

	private void OnFrameOpened()
	{
		_listenerUpdate.StartListener();
	}

	private bool CheckFindWidget()
	{
		_goFindObj = null;
		IFrame frame = CommonUIManager.Instance.GetFrame(_idCheck);
		if (frame == null || !frame.gameObject.activeInHierarchy)
		{
			return false;
		}
		Transform trFind = frame.transform.FindChild(_strWidgetPath);
		if (trFind == null || (!_bIncludeDeactive && !trFind.gameObject.activeInHierarchy))
		{
			return false;
		}
		_goFindObj = trFind.gameObject;
		return true;
	}

	private void OnFindWidget()
	{
		RunProcess();
	}
}

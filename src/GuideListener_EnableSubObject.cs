/*
 * Waits for a child under the object the previous listener found, then runs the step's process.
 * PreSetFromLastGuideLister copies that listener's "findObj" result into the parameter table as
 * "parent". SetListenerData then reads it back along with the hanger and child path, so the
 * pre-set call has to come first. A poller checks every 0.3 seconds of real time. Once the child
 * is found, it is stored and exposed as this listener's own "findObj" for the next listener in the
 * chain.
 */
using UnityEngine;
using System.Collections;

public class GuideListener_EnableSubObject : GuideListener_Base
{
	/*
	 负责监听：enableGameObject下某个字对象激活
	 监听成功则通知下一步操作
	 */
	private string				_strSubPath = string.Empty;
	private GameObject			_goParent	= null;
	private GameObject			_goSub		= null;
	private MonoBehaviour		_monoHanger = null;
	private GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

	public override void Clear()
	{
		base.Clear();
		_goParent		= null;
		_strSubPath = string.Empty;
		_listenerUpdate.Clear();
	}
	public override void PreSetFromLastGuideLister(GuideListener_Base preListener, Hashtable tableParam)
	{
		base.PreSetFromLastGuideLister(preListener, tableParam);
		GameObject goFind = (GameObject)preListener.GetListenerData("findObj");
		// A missing result is only logged; null is still stored as parent, and OnCheckSub then
		// keeps returning false.
		if (goFind == null)
		{
			Debug.LogError("<color=red>[Error]</color>---上一个监听中没有findObj !!!!");
		}
		tableParam["parent"] = goFind;
	}

	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);
		// Missing parameters are logged here, but setup continues rather than returning early.
		if (!ToolsUseful.GetTableParam<GameObject>(tableParam, "parent", ref _goParent))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有 parent");
		}
		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有 monoHanger");
		}
		if (!ToolsUseful.GetTableParam<string>(tableParam, "widgetPath", ref _strSubPath))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有这个 widgetPath");
		}
		// Arguments: one-shot, 0.3 second interval, no break test, and real time instead of scaled
		// time.
		_listenerUpdate.SetListenerData(_monoHanger, OnCheckSub, OnCheckSubSuccess, true, 0.3f, null, true);

		return this;
	}

	public override void StartListener()
	{
		base.StartListener();
		_listenerUpdate.StartListener();
	}
	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenEnableSubObject, ToolsUseful.Hash(
			"monoHanger", (MonoBehaviour)extraData, "widgetPath", config.strParam1));
	}

	public override object GetListenerData(string strKey)
	{
		switch (strKey)
		{
			case "findObj":
				return _goSub;
			default:
				return base.GetListenerData(strKey);
		}
	}

	#region Tool Function
	private bool OnCheckSub()
	{
		if (_goParent == null)
		{
			return false;
		}
		// The lookup is made under the parent's transform, not the whole scene.
		Transform transFind = _goParent.transform.FindChild(_strSubPath);
		if (transFind != null)
		{
			_goSub = transFind.gameObject;
			return true;
		}
		else
		{
			return false;
		}
	}
	private void OnCheckSubSuccess()
	{
		RunProcess();
	}
	#endregion
}

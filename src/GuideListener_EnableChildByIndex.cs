/*
 * Waits in two stages. An inner Guidelistener_EnableWidget, given the same parameter table,
 * locates a parent widget, and its callback OnFindParent stores that parent and starts a polling
 * helper that checks every 0.3 seconds for a child at the configured index. When the child is
 * found the guide advances through RunProcess, and the child is returned through
 * GetListenerData("findObj"). StartListener starts only the widget stage, so the child stage never
 * runs before a parent has been found.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 与GuideListener_EnableWidget类似.
/// 在定位到指定的Widget时，需要将指定索引的child返回.
/// </summary>
public class GuideListener_EnableChildByIndex : GuideListener_Base
{
	private MonoBehaviour _monoHanger;

	private GameObject _goParent;
	private GameObject _goFindChild;
	private bool _bIncludeDeactive = false;
	private int _nCheckIndex;

	private Guidelistener_EnableWidget _listenerEnableWidget = new Guidelistener_EnableWidget();
	private GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();

	public override void Clear ()
	{
		base.Clear ();

		_goParent = null;
		_bIncludeDeactive = false;
		_nCheckIndex = 0;
		_monoHanger = null;

		_listenerEnableWidget.Clear();
		_listenerUpdate.Clear();
	}

	/// <summary>
	/// 参数：
	///			1. ID_FRAME("idCheck")-ID_FRAME 要检测哪个Frame界面的Widget
	///			2. string("widgetPath")-string 需要监听的widget可达路径
	///			3. bool("includeDeactive")-bool 是否包含不产生作用的Widget
	///			4. int("checkIndex")-int 需要检测的child id号(基于0)
	///			5. string("monoHanger")-MonoBehaviour 监听宿主
	/// 返回满足条件的子对象.
	/// </summary>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		// 监听Enable的对象
		_listenerEnableWidget.SetListenerData(tableParam, OnFindParent);

		// 当前属于使能的才检测，也就是为active且被NGui显示
		ToolsUseful.GetTableParam<bool>(tableParam, "includeDeactive", ref _bIncludeDeactive);
		
		// monoHanger
		if(!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---需要monoHanger");
		}

		// 需要检测的child索引号
		if(!ToolsUseful.GetTableParam<int>(tableParam, "checkIndex", ref _nCheckIndex))
		{
			Debug.LogError("<color=red>[Error]</color>---需要检测子节点的索引号checkIndex");
		}
		
		// The helper is only configured here; OnFindParent starts it.
		_listenerUpdate.SetListenerData(
			_monoHanger, 
			OnCheckFindChild,
			OnFindChild,
			true,
			0.3f);
		return this;
	}
	
	public override void StartListener()
	{
		base.StartListener();

		_listenerEnableWidget.StartListener();
	}
	
	public override bool CheckNow()
	{
		// Both stages must report true for the step to count as already met.
		if(_listenerEnableWidget.CheckNow() && _listenerUpdate.CheckNow()) 
			return true;
		
		return false;
	}

	/// <summary>
	/// 获取监听的数据.
	/// ***************返回数据*****************
	/// _goFindChild : "findObj" key
	/// </summary>
	/// <returns>The listener data.</returns>
	/// <param name="strKey">String key.</param>
	public override object GetListenerData(string strKey)
	{
		switch(strKey)
		{
		case "findObj":
			return _goFindChild;
		}

		return base.GetListenerData(strKey);
	}
	
	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		// Maps config.nParam1 to the frame id, strParam1 to the widget path, and nParam2 and
		// nParam3 to includeDeactive and the child index, with extraData as the host.
		return new GuideListenerSeqData(GuideListenerType.ListenEnableWidgetChildIndex,
		                                ToolsUseful.Hash(
			"idCheck", (ID_FRAME)config.nParam1,
			"widgetPath", config.strParam1,
			"includeDeactive", config.nParam2,
			"checkIndex", config.nParam3,
			"monoHanger", (MonoBehaviour)extraData));
	}

	private void OnFindParent()
	{
		// Reads the widget listener's result under the same "findObj" key this class exposes.
		_goParent = (GameObject)_listenerEnableWidget.GetListenerData("findObj");
		
		_listenerUpdate.StartListener();
	}

	/// <summary>
	/// 检测查找到的节点是否有符合要求的child
	/// </summary>
	/// <returns><c>true</c>, if check find child was oned, <c>false</c> otherwise.</returns>
	private bool OnCheckFindChild()
	{
		// The index is zero-based, so index 2 needs at least three children; without a parent the
		// check fails.
		if(_goParent == null || _goParent.transform.childCount <= _nCheckIndex) 
			return false;

		_goFindChild = _goParent.transform.GetChild(_nCheckIndex).gameObject;
		
		// Unless includeDeactive is set, an inactive child is rejected and the stored child
		// cleared, so polling continues until it becomes active.
		if(!_bIncludeDeactive && !_goFindChild.activeInHierarchy)
		{
			_goFindChild = null;
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// 找到子对象
	/// </summary>
	private void OnFindChild()
	{
		RunProcess();
	}
}

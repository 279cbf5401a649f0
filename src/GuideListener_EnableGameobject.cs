/*
 * Polls at a fixed interval until a GameObject found by its scene path exists, then runs the
 * step's process callback. Unless inactive objects are allowed, the object must also be active in
 * the hierarchy. SetListenerData reads the path, hanger and interval, and configures an internal
 * GuideListener_UpdateCroutine with CheckFindObject as its test. StartListener then starts that
 * poller. The last object found is kept and offered to the next listener under the key "findObj".
 */
using UnityEngine;
using System.Collections;

public class GuideListener_EnableGameobject : GuideListener_Base
{
	/*
	 负责监听：某个路径的GameObject被激活
	 监听成功则通知下一步操作
	 */
	private string _strWidgetPath = string.Empty;
	private MonoBehaviour _monoHanger = null;
	private GuideListener_UpdateCroutine _listenerUpdate = new GuideListener_UpdateCroutine();
	private float _fFindInterval = 0.2f;
	private GameObject _goFindObj = null;
	private bool _bIncludeDeactive = false;

	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		// Any positive includeDeactive value counts as true; 0, a negative value or a missing key
		// leaves it false.
		int n = 0;
		ToolsUseful.GetTableParam<int>(tableParam, "includeDeactive", ref n);
		_bIncludeDeactive = n <= 0 ? false : true;

		if (!ToolsUseful.GetTableParam<string>(tableParam, "widgetPath", ref _strWidgetPath))
		{
			UnityEngine.Debug.LogWarning("<color=red>[Error]</color>---必须指定 widgetPath !!!!!!!!!!!");
			return this;
		}
		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			UnityEngine.Debug.LogWarning("<color=red>[Error]</color>---必须指定 monoHanger !!!!!!!!!!!");
			return this;
		}
		// If interval is absent, the 0.2 second default stays. The poller gets its default
		// one-shot setting, so it stops after the first successful check, and it measures real
		// time rather than scaled time.
		ToolsUseful.GetTableParam<float>(tableParam, "interval", ref _fFindInterval);
		_listenerUpdate.SetListenerData(_monoHanger, CheckFindObject, ActionRunProcess, fInterval: _fFindInterval, bIgnoreTimeScale: true);

		return this;
	}
	public override bool CheckNow()
	{
		if (CheckFindObject())
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public override void StartListener()
	{
		base.StartListener();
		_listenerUpdate.StartListener();
	}
	public override object GetListenerData(string strKey)
	{
		switch (strKey)
		{
			case "findObj":
				return _goFindObj;
			default:
				return base.GetListenerData(strKey);
		}
   }
   public override void Clear()
   {
      base.Clear();
      _strWidgetPath = string.Empty;
      _monoHanger = null;
      _listenerUpdate.Clear();
      _fFindInterval = 0.2f;
      _bIncludeDeactive = false;
   }
   public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
   {
      // The config's nParam1 is in milliseconds: 300 becomes an interval of 0.3 seconds.
      return new GuideListenerSeqData(GuideListenerType.ListenEnableGameobject, ToolsUseful.Hash(
          "widgetPath", config.strParam1, "monoHanger", (MonoBehaviour)extraData, "interval", (float)config.nParam1 / 1000f, "includeDeactive", config.nParam2));
   }
   #region Tool Function

   private bool CheckFindObject()
	{
		_goFindObj = GameObject.Find(_strWidgetPath);
		// A missing or inactive match resets _goFindObj to null, so after a failed check findObj
		// returns null.
		if (_goFindObj == null || (!_bIncludeDeactive && !_goFindObj.activeInHierarchy))
		{
			Debug.Log("Find Failed !");
			_goFindObj = null;
			return false;
		}

		Debug.Log("Find Success !!!");
      return true;
   }

   #endregion Tool Function
}

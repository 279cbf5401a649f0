/*
 * Polls every 0.3 seconds, through a helper hosted on monoHanger, until the watched frame reaches
 * the requested state, then advances the guide via ActionRunProcess. The helper uses this class's
 * own CheckNow as its test. Only IsHide is checked, and it holds when the frame is not registered
 * or not active in the hierarchy.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 监听其他Frame状态
/// </summary>
public class GuideListener_FrameOther : GuideListener_Base
{
	private FrameOtherListenerType _checkType = FrameOtherListenerType.IsHide;


	/// <summary>
	/// 监听的frame
	/// </summary>
	private ID_FRAME _idCheck = ID_FRAME.ID_NONE;
	private MonoBehaviour _monoHanger;

	private GuideListener_UpdateCroutine _update = new GuideListener_UpdateCroutine();

	public override void Clear ()
	{
		_update.Clear ();
		base.Clear ();

		// After Clear the type is None, for which CheckNow returns true, unlike the IsHide default
		// of a fresh instance.
		_checkType = FrameOtherListenerType.None;
		_idCheck = ID_FRAME.ID_NONE;
	}

	/// <summary>
	/// 参数：
	///			FrameOtherListenerType("checkType")-FrameOtherListenerType 枚举定义的Frame other 检测类型
	///			ID_FRAME("idCheck")-ID_FRAME 检测哪个Frame
	///			MonoBehaviour("monoHanger")-MonoBehaviour	监听宿主
	/// </summary>
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);

		if(!ToolsUseful.GetTableParam<FrameOtherListenerType>(tableParam, "checkType", ref _checkType))
		{
			Debug.LogError("<color=red>[Error]</color>---必须有 checkType !!!!!!!!!!!");
			return this;
		}

		if(!ToolsUseful.GetTableParam<ID_FRAME>(tableParam, "idCheck", ref _idCheck))
		{
			Debug.LogError("<color=red>[Error]</color>---必须有 idCheck !!!!!!!!!!!");
			return this;
		}

		if(!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogWarning("<color=red>[Error]</color>---必须指定 monoHanger !!!!!!!!!!!");
			return this;
		}
		
		// Reached only when all three keys were read; any missing key returns earlier and leaves
		// the helper unconfigured.
		_update.SetListenerData(
			_monoHanger,
			CheckNow,
			ActionRunProcess,
			true,
			0.3f);

		return this;
	}
	
	public override void StartListener()
	{
		base.StartListener();

		_update.StartListener();
	}

	/// <summary>
	/// 满足需求就返回
	/// </summary>
	/// <returns><c>true</c>, if now was checked, <c>false</c> otherwise.</returns>
	public override bool CheckNow()
	{
		switch(_checkType)
		{
		case FrameOtherListenerType.None:
			break;

		case FrameOtherListenerType.IsHide:
			IFrame frameTemp = CommonUIManager.Instance.GetFrame(_idCheck);
			if(frameTemp == null || !frameTemp.gameObject.activeInHierarchy)
			{
				return true;
			}
			return false;
		}

		// None and any type not handled above count as satisfied.
		return true;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		// nParam1 and nParam2 are cast to the check type and the frame id.
		return new GuideListenerSeqData(GuideListenerType.ListenFrameOther,
			ToolsUseful.Hash(
				"checkType", (FrameOtherListenerType)config.nParam1,
				"idCheck", (ID_FRAME)config.nParam2,
				"monoHanger", (MonoBehaviour)extraData));
	}
}

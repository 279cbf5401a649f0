/*
 * Combines several listeners into one condition that holds only when each of them passes its
 * CheckNow. A GuideListener_UpdateCroutine polls CheckNow and calls the step's callback once all
 * of them pass. The sub-listeners are only queried here and never started. It can be set up from a
 * table carrying the list and an interval in milliseconds. It can also be set up directly with a
 * list, in which case it polls once per scaled second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GuideListener_MultiListener : GuideListener_Base
{
	/*
	 多重监听结构
	 只能作为步骤中的监听类型来使用，不能像上面的只能单一监听那样设置
	 */
	private MonoBehaviour				_monoHanger		= null;
	private GuideListener_UpdateCroutine _listenUpdate = new GuideListener_UpdateCroutine();
	private List<GuideListener_Base>	_lstListeners = new List<GuideListener_Base>();
	/// <summary>
	/// Polling interval in milliseconds; 300 gives 0.3 seconds.
	/// </summary>
	private int							_nInternal		= 300;
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);
		if (!ToolsUseful.GetTableParam<List<GuideListener_Base>>(tableParam, "listeners", ref _lstListeners))
		{
			Debug.LogError("<color=red>[Error]</color>---必须指定listeners !!!!!!");
			return this;
		}
		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---必须指定 monoHanger !!!!!!");
			return this;
		}
		ToolsUseful.GetTableParam<int>(tableParam, "internal", ref _nInternal);

		_listenUpdate.CurRunId = UnityEngine.Random.Range(100, 999);
		_listenUpdate.SetListenerData(_monoHanger, CheckNow, actionRunProcess, fInterval: (float)_nInternal / 1000f, bIgnoreTimeScale: true);

		return this;
	}

	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenMultiCheck, ToolsUseful.Hash(
			"internal", config.nParam3, "monoHanger", (MonoBehaviour)extraData));
	}

	public override void Clear()
	{
		base.Clear();
		_listenUpdate.Clear();
		_monoHanger = null;
		for (int nIndex = 0; nIndex < _lstListeners.Count; nIndex++)
		{
			// Each sub-listener is cleared before the list itself is emptied.
			_lstListeners[nIndex].Clear();
		}
		_lstListeners.Clear();
	}

	public override bool CheckNow()
	{
		// Stops at the first failing listener; an empty list passes immediately.
		for (int nIndex = 0; nIndex < _lstListeners.Count; nIndex++)
		{
			if (!_lstListeners[nIndex].CheckNow())
			{
				return false;
			}
		}
		return true;
	}
	public override void StartListener()
	{
		base.StartListener();
		_listenUpdate.StartListener();
	}
	public GuideListener_Base SetListenerData(System.Action actionRunProcess, bool bIsOneShot, MonoBehaviour monoHanger, List<GuideListener_Base> listeners)
	{
		base.SetListenerData(actionRunProcess, bIsOneShot);
		_lstListeners = listeners;
		_listenUpdate.CurRunId = UnityEngine.Random.Range(100, 999);
		// The poller keeps its default one-shot setting, so it stops after the first time every
		// sub-listener passes.
		_listenUpdate.SetListenerData(monoHanger, CheckNow, actionRunProcess, fInterval: 1f, funcBreak: null, bIgnoreTimeScale: false);
		return this;
	}
}

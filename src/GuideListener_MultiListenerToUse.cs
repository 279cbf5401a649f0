/*
 * Builds a combined listener from a consecutive range of configured sequence entries. The start
 * and end ids come either from a parameter table or directly as arguments. SetMulti walks
 * GuideSequence.dic from the start id and asks the event manager for the listener of each entry's
 * type. It configures that listener from the entry and hands the whole list to an inner
 * GuideListener_MultiListener. Only that inner listener carries the step's callback, and starting
 * and clearing are forwarded to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuideListener_MultiListenerToUse : GuideListener_Base
{
	private int						_nStartId		= 0;
	private int						_nEndId			= 0;
	private MonoBehaviour				_monoHanger		= null;
	private GuideListener_MultiListener _multiListener = new GuideListener_MultiListener();

	public override void Clear()
	{
		base.Clear();
		_nEndId = 0;
		_nStartId = 0;
		_multiListener.Clear();
	}
	public override void StartListener()
	{
		base.StartListener();
		_multiListener.StartListener();
	}
	public override GuideListener_Base SetListenerData(Hashtable tableParam, System.Action actionRunProcess)
	{
		base.SetListenerData(tableParam, actionRunProcess);
		if (!ToolsUseful.GetTableParam<int>(tableParam, "startId", ref _nStartId))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有startId !!!!!!!!!!!");
			return this;
		}
		if (!ToolsUseful.GetTableParam<int>(tableParam, "endId", ref _nEndId))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有endId !!!!!!!!!!!");
			return this;
		}
		// An end id equal to the start id is accepted and yields a single entry.
		if (_nEndId < _nStartId)
		{
			Debug.LogError("<color=red>[Error]</color>---startId(" + _nStartId + ")应该小于 endId(" + _nEndId + ")");
			return this;
		}
		// The hanger is read before SetMulti because each generated entry receives it as
		// extraData.
		if (!ToolsUseful.GetTableParam<MonoBehaviour>(tableParam, "monoHanger", ref _monoHanger))
		{
			Debug.LogError("<color=red>[Error]</color>---必须得有monoHanger !!!!!!!!!!!");
			return this;
		}

		SetMulti(ActionRunProcess, IsOneShot);

		return this;
	}
	public override GuideListenerSeqData GenerateSeqData(GuideSequence config, object extraData = null)
	{
		return new GuideListenerSeqData(GuideListenerType.ListenMultiCheck, ToolsUseful.Hash(
			"startId", config.nParam1, "endId", config.nParam2, "internal", config.nParam3, "monoHanger", (MonoBehaviour)extraData));
	}

	public GuideListener_Base SetListenerData(System.Action actionRunProcess, bool bIsOneShot, int nStartId, int nEndId)
	{
		base.SetListenerData(actionRunProcess, bIsOneShot);
		_nStartId = nStartId;
		_nEndId = nEndId;

		SetMulti(actionRunProcess, bIsOneShot);

		return this;
	}
	private void SetMulti(System.Action actionRunProcess, bool bIsOneShot)
	{
		GuideListenerEventManager managerEvent = GuideManager.Instance.listenerEventManager;
		GuideSequence cfgSequence = null;
		GuideListenerType eType = GuideListenerType.None;
		int nIt = _nStartId;
		List<GuideListener_Base> lstListeners = new List<GuideListener_Base>();
		// Stops at the end id or at the first id missing from the table. With start 2001 and end
		// 2003, a missing 2002 leaves only the 2001 listener.
		while (GuideSequence.dic.ContainsKey(nIt))
		{
			cfgSequence = GuideSequence.dic[nIt];
			eType = (GuideListenerType)cfgSequence.listenerType;
			var seqMulti = managerEvent.GetListenerEvent(eType).GenerateSeqData(cfgSequence, _monoHanger);
			// Sub-listeners get a null callback; only the inner multi-listener reports success.
			lstListeners.Add(managerEvent.GetListenerEvent(eType).SetListenerData(seqMulti._tableParam, null));
			if (nIt == _nEndId)
			{
				break;
			}
			nIt++;
		}
		_multiListener.SetListenerData(actionRunProcess, bIsOneShot, _monoHanger, lstListeners);
	}
}

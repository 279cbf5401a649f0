/*
 * Runs a list of ObjTweenActionBaseItem steps either one after another or all at once, hosting
 * their coroutines on this component. Each item's _actionInnterUse points back here: in OneByOne
 * it starts the next item, and in TimeDepend it counts finishes until every item has ended.
 * Completion fires the Inspector delegates and then _actionAllRunCompleteAction.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleAnimSeq : MonoBehaviour 
{
	public SimpleAnimSeqRunType _runType = SimpleAnimSeqRunType.OneByOne;
	public SimpleAnimPlayAutoType _playAutoType = SimpleAnimPlayAutoType.No;
	public List<ObjTweenActionBaseItem> _lstActions;
	public List<EventDelegate> _allRunCompleteAction;
	
	public System.Action _actionAllRunCompleteAction;
	
	void Start()
	{
		if (_playAutoType == SimpleAnimPlayAutoType.OnStart)
		{
			RunSeq();
		}
		
	}
	
	void OnEnable()
	{
		if (_playAutoType == SimpleAnimPlayAutoType.OnEnable)
		{
			RunSeq();
		}
	}
	
	public void RunSeq()
	{
		// Stops step coroutines still waiting on this host, so a restart does not receive their
		// end callbacks.
		StopAllCoroutines();
		
		switch (_runType)
		{
		case SimpleAnimSeqRunType.OneByOne:
			StarRun_OneByOne();
			break;
		case SimpleAnimSeqRunType.TimeDepend:
			StarRun_TimeDepend();
			break;
		}
	}
	
	int _nRunEndCount_TimeDepend = 0;
	void StarRun_TimeDepend()
	{
		_nRunEndCount_TimeDepend = 0;
		
		for (int i = 0; i < _lstActions.Count; i++)
		{
			_lstActions[i]._actionInnterUse = RunEnd_TimeDepend;
			_lstActions[i]._runCroutineObj = this;
			_lstActions[i].Run();
		}
	}
	
	void RunEnd_TimeDepend()
	{
		_nRunEndCount_TimeDepend++;
		
		if (_nRunEndCount_TimeDepend >= _lstActions.Count)
		{
			EventDelegate.Execute(_allRunCompleteAction);
			if (_actionAllRunCompleteAction != null) _actionAllRunCompleteAction();
		}
	}
	
	int _nCurRunIndexOneByOne = -1;
	void StarRun_OneByOne()
	{
		_nCurRunIndexOneByOne = -1;
		RunNext();
	}
	
	void RunNext()
	{
		_nCurRunIndexOneByOne++;
		
		// Reached after the last item ends, or at once for an empty list.
		if (_nCurRunIndexOneByOne >=  _lstActions.Count)
		{
			EventDelegate.Execute(_allRunCompleteAction);
			if (_actionAllRunCompleteAction != null) _actionAllRunCompleteAction();
			return;
		}
		
		_lstActions[_nCurRunIndexOneByOne]._runCroutineObj = this;
		
		_lstActions[_nCurRunIndexOneByOne]._actionInnterUse = () => RunNext();
		
		_lstActions[_nCurRunIndexOneByOne].Run();
	}
}

/*
 * Describes one timed tween step, editable in the Inspector, and runs it as a coroutine on the
 * MonoBehaviour in _runCroutineObj, which must be set before Run. Run activates the target. The
 * chosen coroutine then snaps the object to _v3Start, hands the goal to iTween with the same delay
 * and duration, waits delay plus duration, and calls RunEnd. RunEnd fires the Inspector delegates
 * and then _actionInnterUse, which a sequencer uses to learn that this step finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class ObjTweenActionBaseItem
{
	public ObjTweenActionType _eType;
	public MonoBehaviour _runCroutineObj;
	public GameObject _obj;
	public float _fDelay;
	public float _fDur;
	public iTween.EaseType _easeType;
	public iTween.LoopType _loopType = iTween.LoopType.none;
	public Vector3 _v3Start;
	public Vector3 _v3Goal;
	public bool _bIsLocal = true;
	public List<EventDelegate> _animEndAction;
	public System.Action _actionInnterUse;
	
	public virtual void Run()
	{
		if (!_obj.activeInHierarchy) _obj.gameObject.SetActive(true);
		
		switch (_eType)
		{
		case ObjTweenActionType.Scale:
			_runCroutineObj.StartCoroutine(RunCroutine_Scale());
			break;
		case ObjTweenActionType.Move:
			_runCroutineObj.StartCoroutine(RunCroutine_Move());
			break;
		case ObjTweenActionType.Rotate:
			_runCroutineObj.StartCoroutine(RunCroutine_Rotate());
			break;
		case ObjTweenActionType.Active:
			_runCroutineObj.StartCoroutine(RunCroutine_Active());
			break;
		}
	}
	
	protected void RunEnd()
	{
		EventDelegate.Execute(_animEndAction);
		if (_actionInnterUse != null) _actionInnterUse();
	}
	
	IEnumerator RunCroutine_Move()
	{
		if(_bIsLocal)
		{
			_obj.transform.localPosition = _v3Start;	
		}else
		{
			_obj.transform.position = _v3Start;	
		}
		
		iTween.MoveTo(_obj, iTween.Hash("position", _v3Goal, "time", _fDur, "delay", _fDelay, "easetype", _easeType, "loopType", _loopType, "islocal", _bIsLocal));
		
		// Completion is timed by this wait, not by iTween: delay 0.5 and duration 1 call RunEnd
		// after 1.5 seconds, whatever the loop type.
		yield return new WaitForSeconds(_fDur + _fDelay);
		RunEnd();
	}
	
	IEnumerator RunCroutine_Scale()
	{
		_obj.transform.localScale = _v3Start;
		iTween.ScaleTo(_obj, iTween.Hash("scale", _v3Goal, "time", _fDur, "delay", _fDelay, "easetype", _easeType, "loopType", _loopType));
		yield return new WaitForSeconds(_fDur + _fDelay);
		RunEnd();
	}
	
	IEnumerator RunCroutine_Rotate()
	{ 
		_obj.transform.localEulerAngles = _v3Start;
		iTween.RotateTo(_obj, iTween.Hash("rotation", _v3Goal, "time", _fDur, "delay", _fDelay, "easetype", _easeType, "loopType", _loopType));
		yield return new WaitForSeconds(_fDur + _fDelay);
		RunEnd();
	}
	
	IEnumerator RunCroutine_Active()
	{ 
		yield return new WaitForSeconds(_fDur + _fDelay);
		// No tween here: after the wait, any non-zero _v3Goal turns the object on and the zero
		// vector turns it off.
		_obj.SetActive(_v3Goal == Vector3.zero ? false : true);		
		RunEnd();
	}
}

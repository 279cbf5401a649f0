using System.Collections;
using UnityEngine;

/// <summary>
/// MonoBehaviour that owns a FiniteStateMachine. Subclasses build FSM and register their states in
/// FSMInit, which must run before the first ChangeState, and call FSMUpdate from their Update.
/// </summary>
public class FSMMono<T, U> : MonoBehaviour
{
	public FiniteStateMachine<T, U> FSM;

	public virtual void FSMInit()
	{
	}

	public void FSMUpdate()
	{
		if (FSM != null)
		{
			FSM.Update();
		}
	}

	public void ChangeState(U stateID)
	{
		if (FSM == null)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---" + name + " has no FSM, FSMInit has not run");
			return;
		}
		FSM.ChangeState(stateID);
	}

	/// <summary>
	/// Changes the state after fDelay seconds; a delay of 0 or less changes it at once.
	/// </summary>
	public void ChangeState(U stateID, float fDelay)
	{
		if (fDelay <= 0)
		{
			ChangeState(stateID);
			return;
		}
		StartCoroutine(DelayChangeState(stateID, fDelay));
	}

	IEnumerator DelayChangeState(U stateID, float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		ChangeState(stateID);
	}

	public void ChangeGlobalState(U stateID)
	{
		if (FSM != null)
		{
			FSM.ChangeGlobalState(stateID);
		}
	}

	public void ChangeGlobalState(FSMState<T, U> state)
	{
		if (FSM != null)
		{
			FSM.ChangeGlobalState(state);
		}
	}

	public void RevertToPreviousState()
	{
		if (FSM != null)
		{
			FSM.RevertToPreviousState();
		}
	}

	public U GetCurStateID()
	{
		return FSM != null ? FSM.GetCurStateID() : default(U);
	}
}

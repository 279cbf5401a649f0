using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State machine of one entity: states are registered by their StateID; ChangeState runs Exit on
/// the old state and Enter on the new one, Update runs Execute on the global state, then on the
/// current one.
/// </summary>
public class FiniteStateMachine<T, U>
{
	private T _entity;
	private Dictionary<U, FSMState<T, U>> _dictStates = new Dictionary<U, FSMState<T, U>>();

	private FSMState<T, U> _curState;
	private FSMState<T, U> _preState;
	private FSMState<T, U> _globalState;

	public FiniteStateMachine(T entity)
	{
		_entity = entity;
	}

	/// <summary>
	/// Binds the state to the entity; a state with the same ID replaces the one registered before.
	/// </summary>
	public void RegisterState(FSMState<T, U> state)
	{
		state.RegisterState(_entity);
		_dictStates[state.StateID] = state;
	}

	public void ChangeState(U stateID)
	{
		FSMState<T, U> state;
		if (!_dictStates.TryGetValue(stateID, out state))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---State not registered: " + stateID);
			return;
		}
		// The state being left is kept so RevertToPreviousState can go back to it.
		_preState = _curState;
		if (_curState != null)
		{
			_curState.Exit();
		}
		_curState = state;
		_curState.Enter();
	}

	public void ChangeGlobalState(U stateID)
	{
		FSMState<T, U> state;
		if (!_dictStates.TryGetValue(stateID, out state))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---Global state not registered: " + stateID);
			return;
		}
		ChangeGlobalState(state);
	}

	public void ChangeGlobalState(FSMState<T, U> state)
	{
		if (_globalState != null)
		{
			_globalState.Exit();
		}
		_globalState = state;
		if (_globalState != null)
		{
			_globalState.RegisterState(_entity);
			_globalState.Enter();
		}
	}

	public void RevertToPreviousState()
	{
		if (_preState != null)
		{
			ChangeState(_preState.StateID);
		}
	}

	/// <summary>
	/// The ID of the current state, or the default ID before any state was entered.
	/// </summary>
	public U GetCurStateID()
	{
		return _curState != null ? _curState.StateID : default(U);
	}

	public void Update()
	{
		if (_globalState != null)
		{
			_globalState.Execute();
		}
		if (_curState != null)
		{
			_curState.Execute();
		}
	}
}

/*
 * Base for boss parts that react to the boss's lifecycle. Awake records the starting local
 * position, subscribes to the boss's start, alert-end and health death events, then calls the
 * subclass hook comOnAwake. OnDestroy unsubscribes, then calls comOnDestroy. Each event is
 * forwarded to a virtual method that subclasses override. BossStart puts the part back at its
 * recorded position, so an override should call the base method to keep that.
 */
using UnityEngine;

public class BossComponentBase : MonoBehaviour 
{
	public BossAI _boss;
	private Vector3 _initLocalPos = Vector3.zero;
	
	void Awake () 
	{
		// Captured before any event can fire, so each boss start returns the part to its
		// scene-placed position.
		_initLocalPos = transform.localPosition;
		RegisterEvent();
		comOnAwake();
	}
	
	void OnDestroy () 
	{
		UnRegisterEvent();
		comOnDestroy();
	}
	
	//=========================override===================================
	protected virtual void BossDeadProcess()
	{
	}
	protected virtual void BossStart()
	{
		transform.localPosition = _initLocalPos;
	}
	protected virtual void BossAlertEnd()
	{
	}
	protected virtual void comOnAwake()
	{
	}
	protected virtual void comOnDestroy()
	{
	}
	//=========================override===================================
	private void RegisterEvent()
	{
		_boss.runHealth._event._eventOnDeath+= new RunHealth.RunHealthEvent.OnDeath(_event__eventOnDeath);
		_boss._event._eventOnStart+= new BossAI.BossAIEvent.OnStart(_event__eventOnStart);
		_boss._event._eventOnAlertEnd+= new BossAI.BossAIEvent.OnAlertEnd(_event__eventOnAlertEnd);
	}

	private void UnRegisterEvent()
	{
		// A fresh delegate instance still removes the earlier one, because C# delegates compare
		// equal by target and method.
		_boss.runHealth._event._eventOnDeath-= new RunHealth.RunHealthEvent.OnDeath(_event__eventOnDeath);
		_boss._event._eventOnStart-= new BossAI.BossAIEvent.OnStart(_event__eventOnStart);	
		_boss._event._eventOnAlertEnd -= new BossAI.BossAIEvent.OnAlertEnd(_event__eventOnAlertEnd);
	}
	#region comp events
	private void _event__eventOnAlertEnd ()
	{
		BossAlertEnd();
	}
	private void _event__eventOnStart ()
	{
		BossStart();
	}
	private void _event__eventOnDeath ()
	{
		BossDeadProcess();
	}
	#endregion	
}

/*
 * Counts a UILabel down from a set number of seconds each frame, shows the remaining time through
 * ToolsUseful, and calls an optional callback once when it reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class Elem_TimeCoolDownLabel : MonoBehaviour {

	// 冷却时间-s
	UILabel _comLabel;
	float	_fTotalSec;
	bool	_bStart = false;
	System.Action _actionCoolDownFinish;
	float 	_fCurLeftSec = 0.0f;

	void Awake()
	{
		this._comLabel = this.GetComponent<UILabel>();
	}

	public void Init(int nTotalSec, System.Action actionCoolDownFinish = null)
	{
		this._fTotalSec = nTotalSec;
		this._actionCoolDownFinish = actionCoolDownFinish;
		this._comLabel.text = ToolsUseful.GenerateCoolDownTime_ms(nTotalSec);
	}

	/// <summary>
	/// Restarts from the full time, so the countdown does not resume from where Paused stopped it.
	/// </summary>
	public void StartCoolDown()
	{
		this._fCurLeftSec = this._fTotalSec;
		this._bStart = true;
	}

	public void Paused()
	{
		this._bStart = false;
	}

	void Update()
	{
		if(!this._bStart)
		{
			return ;
		}

		this._fCurLeftSec -= Time.deltaTime;

		if(this._fCurLeftSec <= 0.0f)
		{
			this._fCurLeftSec = 0.0f;
			if(null != _actionCoolDownFinish)
			{
				_actionCoolDownFinish();
			}
			this._bStart = false;
		}

		// The remaining time is truncated, so 2.7 seconds left shows as 2.
		this._comLabel.text = ToolsUseful.GenerateCoolDownTime_ms((int)this._fCurLeftSec);
	}
}

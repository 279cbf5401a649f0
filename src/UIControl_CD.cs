using UnityEngine;

/// <summary>
/// Cooldown shown as a filled sprite: the fill runs over the duration from 0 to 1 or from 1 to 0
/// (_eFillType) and stops at the end.
/// </summary>
public class UIControl_CD : MonoBehaviour
{
	public UISprite _spCD;
	public CdFillType _eFillType = CdFillType._1To0;

	private float _fDuration;
	private float _fElapsed;
	private bool _bRunning;

	/// <summary>
	/// Restarts the cooldown with the given duration in seconds.
	/// </summary>
	public void Reset(float fDuration)
	{
		_fDuration = fDuration;
		_fElapsed = 0;
		_bRunning = fDuration > 0;
		ApplyFill(0);
	}

	/// <summary>
	/// Moves the running cooldown to the elapsed fraction fPer (0 to 1); it goes on from there.
	/// </summary>
	public void SetFillAmountManual(float fPer)
	{
		fPer = Mathf.Clamp01(fPer);
		_fElapsed = _fDuration * fPer;
		_bRunning = _fDuration > 0 && fPer < 1;
		ApplyFill(fPer);
	}

	void Update()
	{
		if (!_bRunning)
		{
			return;
		}
		_fElapsed += Time.deltaTime;
		if (_fElapsed >= _fDuration)
		{
			_fElapsed = _fDuration;
			_bRunning = false;
		}
		ApplyFill(_fElapsed / _fDuration);
	}

	private void ApplyFill(float fElapsedPer)
	{
		if (_spCD == null)
		{
			return;
		}
		_spCD.fillAmount = _eFillType == CdFillType._0To1 ? fElapsedPer : 1 - fElapsedPer;
	}
}

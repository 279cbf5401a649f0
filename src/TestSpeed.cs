/*
 * Slows the controller's curMoveSpeed while the main skill is held longer than 0.3 seconds, and
 * restores it once released, unless fireInt is above 1. _fTimeValue is the shared blend, with 0
 * meaning full speed and 1 the reduced speed.
 */
using UnityEngine;

public class TestSpeed : MonoBehaviour 
{

	RunPlayerController _comCtrler;
	
	Animator _comAnim;
	
	float _fMaxSpeed;
	float _fMinSpeed;
	
	float _fTimeValue;
	
	float _fPressedTime = 0f;
	float _fExPressTime = 0.3f;
	float _fTimeMaxToMin = 0.5f;
	float _fTimeMinToMax = 1.0f;
	// Use this for initialization
	void Start () 
	{
		_comCtrler = GetComponent<RunPlayerController>();
		_comAnim = GetComponentInChildren<Animator>();
		_fMaxSpeed = _comCtrler.moveSpeed;
		// The minimum is a fraction of moveSpeed: 10 with 0.5 gives 5, so _fTimeValue 0.4 yields
		// 8.
		_fMinSpeed = _fMaxSpeed * GameManager.Instance._fSpeedPerWhenFire;
		_fTimeMaxToMin = _comCtrler.fTime_RunToWalk;
		_fTimeMinToMax = _comCtrler.fTime_WalkToRun;
	}
	
	// Update is called once per frame
	void Update () 
	{
		int nFireInt = _comAnim.GetInteger("fireInt");
		
		if(nFireInt > 1) return;
		
		if(GameManager.Instance.IsMainSkillPressed)
		{
			_fPressedTime += Time.deltaTime;
			
			if(_fPressedTime < _fExPressTime) return;
			
			if(_comCtrler.curMoveSpeed > _fMinSpeed)
			{
				_fTimeValue += Time.deltaTime / _fTimeMaxToMin;
				_comCtrler.curMoveSpeed = Mathf.Lerp(_fMaxSpeed, _fMinSpeed, _fTimeValue);
			}else
			{
				_comCtrler.curMoveSpeed = _fMinSpeed;
				_fTimeValue = 1f;
			}
			
		}else
		{
			if(_comCtrler.curMoveSpeed < _fMaxSpeed)
			{
				_fTimeValue -= Time.deltaTime / _fTimeMinToMax;
				
				_comCtrler.curMoveSpeed = Mathf.Lerp(_fMaxSpeed, _fMinSpeed, _fTimeValue);
			}else
			{
				_comCtrler.curMoveSpeed = _fMaxSpeed;
				_fTimeValue = 0f;
			}
			
			// Reset on release so the next hold waits the full delay again.
			_fPressedTime = 0f;
		}
	}
}

/*
 * Ramps the Animator float FireNum toward 1 while the integer fireInt is 1 and toward 0 while it
 * is 0, over the set durations.
 */
using UnityEngine;

public class TestFireNum : MonoBehaviour {

	RunPlayerController _comCtrler;
	Animator _comAnim;
	float _fCurFireNum;
	
	float _fTimeMinToMax = 0f;
	float _fTimeMaxToMin = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		_comCtrler = GetComponent<RunPlayerController>();
		_comAnim = GetComponentInChildren<Animator>();
		_fCurFireNum = _comAnim.GetFloat("FireNum");
	}
	
	// Update is called once per frame
	void Update () 
	{
		int nFireInt = _comAnim.GetInteger("fireInt");
		
		switch(nFireInt)
		{
		case 0:			
			if(_fCurFireNum > 0f) 
			{
				// Each frame moves 1/_fTimeMaxToMin per second: with 0.5 and deltaTime 0.1, 1
				// falls to 0 in 5 frames; Lerp clamps the written value to 0..1.
				_fCurFireNum -= Time.deltaTime / _fTimeMaxToMin;
				
				_comAnim.SetFloat("FireNum", Mathf.Lerp(0f, 1f, _fCurFireNum));
			}else
			{
				_fCurFireNum = 0f;
			}
			break;
		case 1:			
			if(_fCurFireNum < 1f) 
			{
				_fCurFireNum += Time.deltaTime / _fTimeMinToMax;
				
				_comAnim.SetFloat("FireNum", Mathf.Lerp(0f, 1f, _fCurFireNum));
			}else
			{
				_fCurFireNum = 1f;
			}
			break;
		default:
			_fCurFireNum = 0f;
			break;
		}
	}
}

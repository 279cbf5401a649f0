/*
 * Shows _trsMask for a fixed time and then hides it. Calling PlayMask again stops the running
 * timer and restarts it with the new duration and time mode.
 */
using UnityEngine;
using System.Collections;

public class Elem_GlobalMask : MonoBehaviour {
	
	public Transform _trsMask;
	
	private bool _bIgnoreTimeScale;
	private float _fDur;
	
	void Awake()
	{
		_trsMask.gameObject.SetActive(false);
	}
	
	public void PlayMask(float fDur, bool bIgnoreTimeScale)
	{
		_bIgnoreTimeScale = bIgnoreTimeScale;
		_fDur = fDur;
		
		_trsMask.gameObject.SetActive(true);
		
		StopAllCoroutines();
		StartCoroutine(UpdateCroutine());
	}
	
	IEnumerator UpdateCroutine()
	{
		_trsMask.gameObject.SetActive(true);
		
		float nStartTime = 0;
		// Real time keeps counting while Time.timeScale is 0, unlike the WaitForSeconds in the
		// else branch.
		if (_bIgnoreTimeScale)
		{
			nStartTime = Time.realtimeSinceStartup;
			while (true)
			{
				if (Time.realtimeSinceStartup - nStartTime >= _fDur)
				{
					break;
				}
				
				yield return 0;
			}
		}
		else
		{
			yield return new WaitForSeconds(_fDur);
		}
		
		
		_trsMask.gameObject.SetActive(false);
	}
}

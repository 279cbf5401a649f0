using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the object by _vecOffset (local space) over _fDuration, after _fDelay seconds.
/// </summary>
public class ObjeMoveAnim : MonoBehaviour
{
	public float _fDelay = 0f;
	public float _fDuration = 0.5f;
	public Vector3 _vecOffset = new Vector3(0f, 60f, 0f);

	public void Run()
	{
		StopAllCoroutines();
		StartCoroutine(OnMove());
	}

	IEnumerator OnMove()
	{
		if (_fDelay > 0) yield return new WaitForSeconds(_fDelay);

		// Starts from wherever the object is when the delay ends.
		Vector3 vecFrom = transform.localPosition;
		Vector3 vecTo = vecFrom + _vecOffset;
		for (float f = 0; f < _fDuration; f += Time.deltaTime)
		{
			transform.localPosition = Vector3.Lerp(vecFrom, vecTo, f / _fDuration);
			yield return null;
		}
		transform.localPosition = vecTo;
	}
}

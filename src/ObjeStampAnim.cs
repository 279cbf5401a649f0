using UnityEngine;
using System.Collections;

/// <summary>
/// Stamp effect: the object shows up large and shrinks to its normal scale over _fAnimDur, like a
/// stamp pressed on the screen.
/// </summary>
public class ObjeStampAnim : MonoBehaviour
{
	public float _fAnimDur = 0.3f;
	public Vector3 _vecScaleFrom = new Vector3(3f, 3f, 1f);
	public Vector3 _vecScaleTo = Vector3.one;

	/// <summary>
	/// Shows the object and plays the stamp on it.
	/// </summary>
	public void Run()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(RunByCroutine());
	}

	/// <summary>
	/// The stamp as a coroutine, so a caller can wait for it (it may run on the caller).
	/// </summary>
	public IEnumerator RunByCroutine()
	{
		transform.localScale = _vecScaleFrom;
		for (float f = 0; f < _fAnimDur; f += Time.deltaTime)
		{
			transform.localScale = Vector3.Lerp(_vecScaleFrom, _vecScaleTo, f / _fAnimDur);
			yield return null;
		}
		transform.localScale = _vecScaleTo;
	}
}

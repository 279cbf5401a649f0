using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes the camera it sits on around its local position and rotation, then puts it back. The
/// follow logic moves the parent, so the shake never fights it.
/// </summary>
public class CameraShake : MonoBehaviour
{
	// Default shake, used when no config is given.
	public Vector3 _vecPosAmplitude = new Vector3(0.1f, 0.1f, 0f);
	public Vector3 _vecRotAmplitude = Vector3.zero;
	public float _fSpeed = 20f;
	public float _fDuration = 0.3f;
	public float _fAttenuationTime = 0.2f;

	private bool _bShaking;
	private Vector3 _vecSrcPos;
	private Vector3 _vecSrcEuler;

	public void DoShake()
	{
		DoShake(0, _vecPosAmplitude, _vecRotAmplitude, _fSpeed, _fDuration, _fAttenuationTime, false);
	}

	/// <summary>
	/// nLoops swings over fDuration (0: fSpeed swings a second), position and rotation (degrees)
	/// amplitudes per axis; the amplitude fades to 0 over the last fAttenuationTime seconds.
	/// </summary>
	public void DoShake(int nLoops, Vector3 vecPosAmplitude, Vector3 vecRotAmplitude, float fSpeed, float fDuration, float fAttenuationTime, bool bUnscaledTime)
	{
		StopShake();
		if (fDuration <= 0)
		{
			return;
		}
		float fFrequency = nLoops > 0 ? nLoops / fDuration : fSpeed;
		StartCoroutine(OnShake(vecPosAmplitude, vecRotAmplitude, fFrequency, fDuration, fAttenuationTime, bUnscaledTime));
	}

	IEnumerator OnShake(Vector3 vecPos, Vector3 vecRot, float fFrequency, float fDuration, float fAttenuationTime, bool bUnscaledTime)
	{
		_bShaking = true;
		_vecSrcPos = transform.localPosition;
		_vecSrcEuler = transform.localEulerAngles;

		float fTime = 0;
		while (fTime < fDuration)
		{
			float fLeft = fDuration - fTime;
			float fScale = (fAttenuationTime > 0 && fLeft < fAttenuationTime) ? fLeft / fAttenuationTime : 1f;
			float fPhase = 2f * Mathf.PI * fFrequency * fTime;
			// Each axis swings with its own phase so the shake does not move along one line.
			Vector3 vecWave = new Vector3(Mathf.Sin(fPhase), Mathf.Sin(fPhase * 1.3f + 1f), Mathf.Sin(fPhase * 0.7f + 2f));
			transform.localPosition = _vecSrcPos + Vector3.Scale(vecPos, vecWave) * fScale;
			transform.localEulerAngles = _vecSrcEuler + Vector3.Scale(vecRot, vecWave) * fScale;

			yield return null;
			fTime += bUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
		}
		StopShake();
	}

	private void StopShake()
	{
		StopAllCoroutines();
		if (_bShaking)
		{
			transform.localPosition = _vecSrcPos;
			transform.localEulerAngles = _vecSrcEuler;
			_bShaking = false;
		}
	}

	void OnDisable()
	{
		StopShake();
	}
}

/*
 * Scales the attached object from one scale to another and back again with iTween, either on Start
 * or when Play is called.
 */
using UnityEngine;

public class TweenAnim_Scale : MonoBehaviour {
	public float _fDuration;
	public bool _bStartPlay;
	public Vector3 _fromScale = Vector3.one;
	public Vector3 _toScale = Vector3.one;
	public iTween.EaseType _easeType = iTween.EaseType.spring;
	// Use this for initialization
	void Start () {
		if( _bStartPlay ) {
			Play();
		}
	}


	public void InitData(Vector3 fromScale , Vector3 toScale , float fDuration ) {
		_fromScale = fromScale;
		_toScale = toScale;
		_fDuration = fDuration;
	}

	public void Play() {
		// Snapping to the start scale first makes every Play begin from the same point.
		transform.localScale = _fromScale;
		// Each half takes half the duration, and the return tween is delayed by that half, so a
		// duration of 1 gives 0.5s out and 0.5s back.
		iTween.ScaleTo (gameObject, iTween.Hash("scale", _toScale, "time", _fDuration/2.0f , "easetype" , _easeType ));
		iTween.ScaleTo (gameObject, iTween.Hash("scale", _fromScale, "time", _fDuration/2.0f , "delay" , _fDuration/2.0f, "easetype" , _easeType ) );
	}
}

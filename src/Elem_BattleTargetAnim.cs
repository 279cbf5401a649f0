/*
 * Plays a battle-target intro as a chain of iTween tweens. The clock slides in, the background
 * opens horizontally, the text lines open vertically one after another, and then the clock shakes.
 * Each stage is started by the previous stage's oncomplete callback on this GameObject, so the
 * method names in the hashes must match.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 战斗目标动画
/// </summary>
public class Elem_BattleTargetAnim : MonoBehaviour {

	public UISprite _spClock = null;
	public Transform _posClockShow = null;
	public Transform _posClockHide = null;
	public UISprite _spBack = null;
	public Transform[] _trTextLine = null;
	public float _fClockMoveInDur = 0.3f;
	public iTween.EaseType _etClockMoveIn = iTween.EaseType.linear;
	public float _fBackOpenDur = 0.5f;
	public iTween.EaseType _etBackOpen = iTween.EaseType.linear;
	public float _fTextLineOpenDur = 0.2f;
	public iTween.EaseType _etTextLineOpen = iTween.EaseType.linear;
	public float _fTextLineOpenInterval = 0.2f;
	public float _fClockShakeX = 0.2f;
	public float _fClockShakeY = 0.2f;
	public float _fClockShakeDur = 0.2f;

	/// <summary>
	/// Every piece is reset to its collapsed start state first, so replaying restarts the whole
	/// sequence.
	/// </summary>
	public void PlayMoveIn() {
		_spBack.transform.localScale = new Vector3(0f, 1f, 1f);
		for (int i = 0; i < _trTextLine.Length; i++) {
			_trTextLine[i].localScale = new Vector3(1f, 0f, 1f);
		}
		_spClock.transform.position = _posClockHide.position;

		iTween.MoveTo(_spClock.gameObject, iTween.Hash(
			"position", _posClockShow,
			"time", _fClockMoveInDur,
			"easetype", _etClockMoveIn,
			"oncomplete", "OnClockMoveInComplete",
			"oncompletetarget", gameObject
			));
	}

	void OnClockMoveInComplete() {
		iTween.ScaleTo(_spBack.gameObject, iTween.Hash(
			"scale", Vector3.one,
			"time", _fBackOpenDur,
			"easetype", _etBackOpen,
			"oncomplete", "OnBackPicOpenComplete",
			"oncompletetarget", gameObject
			));
	}

	void OnBackPicOpenComplete() {
		for (int i = 0; i < _trTextLine.Length; i++) {
			// Each line starts i × interval seconds after the background opens. With an interval
			// of 0.2, the third line starts at 0.4 s.
			Hashtable ht = iTween.Hash(
				"scale", Vector3.one,
				"time", _fTextLineOpenDur,
				"easetype", _etTextLineOpen,
				"delay", i * _fTextLineOpenInterval
				);
			// Only the last line carries the callback, so the shake starts once, after the
			// last-started line finishes. With no lines, no callback is set and the shake never
			// runs.
			if (i == _trTextLine.Length - 1) {
				ht.Add("oncomplete", "OnTextLineOpenComplete");
				ht.Add("oncompletetarget", gameObject);
			}
			iTween.ScaleTo(_trTextLine[i].gameObject, ht);
		}
	}

	void OnTextLineOpenComplete() {
		iTween.ShakePosition(_spClock.gameObject, iTween.Hash(
			"x", _fClockShakeX,
			"y", _fClockShakeY,
			"time", _fClockShakeDur
			));
	}
}

/*
 * Shows a QTE rating sprite. InitMessage maps a HitCountType number to a sprite name and hides the
 * sprite. Play runs the stamp animation, then the move with a fade out, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class MessageBox_HitCount : MessageBoxBase {
	
	public UISprite		_spHit;
	
	public ObjeStampAnim _stamp;
	public ObjeMoveAnim _move;
	
	/// <summary>
	/// Inits the property value with the given param.
	/// </summary>
	public override void InitMessage(params object[] argParam)
	{
		base.InitMessage(argParam);
		try
		{
			// The first argument must be a boxed int; a failed cast is caught and logged, and an
			// unmatched value leaves the sprite name unchanged.
			HitCountType eType = (HitCountType)((int)argParam[0]);

			switch(eType)
			{
			case HitCountType.Cool:
			{
				_spHit.spriteName = "QTEcool";
			}			
				break;
			case HitCountType.Good:
			{
				_spHit.spriteName = "QTEgood";
			}			
				break;
			case HitCountType.Great:
			{
				_spHit.spriteName = "QTEgreat";
			}
				break;
			case HitCountType.Perfect:
			{
				_spHit.spriteName = "QTEperfect";
			}
				break;
			}
			
			_spHit.enabled = false;
			StopAllCoroutines();
		}
		catch(System.Exception e)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---" + e.Message);
		}
	}
	
	/// <summary>
	/// Plays the animation.
	/// </summary>
	public override void Play()
	{
		base.Play();
		StartCoroutine(PlayAnimCroutine());
	}
	
	private IEnumerator PlayAnimCroutine()
	{
		_spHit.transform.localPosition = Vector3.zero;
		_spHit.color = Color.white;
		_spHit.enabled = true;
		
		StartCoroutine(_stamp.RunByCroutine());
		yield return new WaitForSeconds(_stamp._fAnimDur);
		
		_move.Run();
		StartCoroutine(ToolsUseful.OnFadeInOrOutSpriteEx(_move._fDuration, _spHit, 1f, 0f, null, _move._fDelay));
		
		// Waits for the move's delay plus duration, the same span as the fade started above,
		// before destroying the object.
		yield return new WaitForSeconds(_move._fDelay + _move._fDuration);
		DestroyMessage();
	}
}

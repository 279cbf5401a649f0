/*
 * A timed message box. InitMessage takes the text and how long to show it. Play starts the
 * position and alpha tweens and schedules DestroyMessage.
 */
using UnityEngine;

public class SingleMessageBox : MessageBoxBase
{
	public UILabel content_UIlabel;
	TweenPosition _comTweenPos;
	TweenPosition TweenPos
	{
		get
		{
			if(_comTweenPos == null)
			{
				_comTweenPos = this.GetComponent<TweenPosition>();
			}
			
			return _comTweenPos;
		}
	}
	
	TweenAlpha _comTweenAlpha;
	TweenAlpha TweenAlpha
	{	
		get
		{
			if(_comTweenAlpha == null)
			{
				_comTweenAlpha = this.GetComponent<TweenAlpha>();
			}
			
			return _comTweenAlpha;
		}
	}
	
	private float _fShowTime;
	
	/// <summary>
	/// argParam[0] must be a string and argParam[1] a boxed float; a boxed int such as 3 throws on
	/// the unboxing cast.
	/// </summary>
	public override void InitMessage(params object[] argParam)
	{
		base.InitMessage(argParam);
		
		content_UIlabel.text = (string)argParam[0];
		_fShowTime = (float)argParam[1];
	}
	
	public override void Play ()
	{
		base.Play ();
		
		TweenPos.enabled = true;
		TweenAlpha.enabled = true;
		// Invoke looks the method up by name, so renaming DestroyMessage leaves the box on screen
		// with no compile error.
		Invoke("DestroyMessage", _fShowTime);
	}
}

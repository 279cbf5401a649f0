/*
 * Plays a tip through the Animation on the same object. InitMessage sets the label from the first
 * argument and hides it; Play shows it, runs the default clip, and destroys the object once the
 * clip's length has passed.
 */
using UnityEngine;
using System.Collections;

public class MessageBox_AnimCtrl : MessageBoxBase {
	
	public UILabel		_lbMessage;
	
	void Awake()
	{
		if(gameObject.animation == null)
		{
			string strErr = string.Format("<color=red>[Error]</color>---MessageBox_AnimCtrl 需要一个Animation");
			Debug.LogError(strErr, this);
		}
	}
	
	/// <summary>
	/// Inits the property value with the given param.
	/// </summary>
	public override void InitMessage(params object[] argParam)
	{
		base.InitMessage(argParam);
		// The first argument must be a string; any further arguments, such as the show time, are
		// ignored here.
		_lbMessage.text = (string)argParam[0];
		_lbMessage.enabled = false;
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
		_lbMessage.enabled = true;
		this.animation.Play();
		yield return new WaitForSeconds(this.animation.clip.length);
		DestroyMessage();
	}
}

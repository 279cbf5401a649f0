/*
 * Slides a panel in from the right and builds it up in stages, then slides it back out. iTween
 * completion callbacks, called by method name on this object, chain the stages. PlayMoveToShow
 * resets the start state, then starts the move, the frame rotation and the background scale
 * together. The rotation's end fades in the head. The background's end scales the four labels in
 * with staggered delays, and the last label's end calls the caller's show action. PlayMoveToHide
 * moves to _v3DisappearPos and then calls the hide action.
 */
using System;
using UnityEngine;
using DataFormat;
using ConfigData;

public class Elem_EndlessRightAnim : MonoBehaviour
{
	public		UISprite	_spFrame;
	public		UISprite	_spHead;
	public		UISprite	_spBg;
	public		UILabel		_lbTitle;
	public		UILabel		_lbName;
	public		UILabel		_lbDistance;
	public		UILabel		_lbKm;

	public		Vector3		_v3AppearInitPos;
	public		Vector3		_v3DisappearPos;

	/// <summary>
	/// Stored by the Play methods for the completion callbacks; each call replaces the previous
	/// action.
	/// </summary>
	public		Action		_actionPlayMoveToShowEnd 		= null;
	public		Action		_actionPlayMovetoHideEnd			= null;

	public 		float		_fRotateFrameDur				= 0.5f;
	public 		iTween.EaseType	rotateFrameEaseType			= iTween.EaseType.linear;
	public 		float		_fHeadAppearDur					= 0.5f;
	public 		float		_fBgScaleDur					= 0.5f;
	public 		iTween.EaseType	bgScaleEaseType				= iTween.EaseType.linear;
	public 		float 		_fScaleLabelDur					= 0.2f;
	public 		float		_fMoveToShowDur					= 0.2f;
	public 		iTween.EaseType	moveToShowEaseType			= iTween.EaseType.linear;
	public 		float		_fMoveToHideDur					= 0.5f;
	public 		iTween.EaseType	moveToHideEaseType			= iTween.EaseType.linear;

	public void PlayMoveToShow(Action actionShowEnd = null)
	{
		_actionPlayMoveToShowEnd = actionShowEnd;
		this.transform.localPosition = _v3AppearInitPos;
		// Start state: background width 0, head fully transparent and labels flattened to zero
		// height, so each can be animated back to full.
		_spBg.transform.localScale = new Vector3(0, 1, 1);
		_spHead.color = new Color(_spHead.color.r, _spHead.color.g, _spHead.color.b, 0);
		Vector3 vecScale = new Vector3(1, 0, 1);
		_lbTitle.transform.localScale = vecScale;
		_lbName.transform.localScale = vecScale;
		_lbDistance.transform.localScale = vecScale;
		_lbKm.transform.localScale = vecScale;
		// Turns the frame 180 degrees about z relative to its current rotation; the RotateTo below
		// brings it back to zero.
		_spFrame.transform.Rotate(0, 0, (360-180), Space.Self);

		// 从右边挪到界面
		iTween.MoveTo(this.gameObject, 
		              iTween.Hash(
				"position",					Vector3.zero,
				"time",						_fMoveToShowDur,
				"islocal",					true,
				"easetype",					moveToShowEaseType
				));

		// Frame旋转动画
		iTween.RotateTo(_spFrame.gameObject, 
		                iTween.Hash(
			"rotation",					Vector3.zero,
			"time",						_fRotateFrameDur,
			"easetype",					rotateFrameEaseType,
			"islocal",					true,
			"oncomplete",				"OnRotateFrameComplete",
			"oncompletetarget",			this.gameObject
			));
		// 背景从中间向两边展开
		iTween.ScaleTo(_spBg.gameObject, 
		               iTween.Hash(
			"scale",					Vector3.one,
			"time",						_fBgScaleDur,
			"easetype",					bgScaleEaseType,
			"islocal",					true,
			"oncomplete",				"OnBgScaleComplete",
			"oncompletetarget",			this.gameObject
			));
	}

	/// <summary>
	/// Fires when the frame rotation ends; the head then fades in over _fHeadAppearDur.
	/// </summary>
	private void OnRotateFrameComplete()
	{
		StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fHeadAppearDur, _spHead, true));
	}

	private void OnBgScaleComplete()
	{
		// The labels start 0, 0.2, 0.4 and 0.4 s after the background finishes.
		iTween.ScaleTo(_lbTitle.gameObject, 
		               iTween.Hash(
			"scale",					Vector3.one,
			"time",						_fScaleLabelDur,
			"islocal",					true
			));
		iTween.ScaleTo(_lbName.gameObject, 
		               iTween.Hash(
			"scale",					Vector3.one,
			"time",						_fScaleLabelDur,
			"islocal",					true,
			"delay",					0.2f
			));
		iTween.ScaleTo(_lbDistance.gameObject, 
		               iTween.Hash(
			"scale",					Vector3.one,
			"time",						_fScaleLabelDur,
			"islocal",					true,
			"delay",					0.4f
			));
		// This label carries the completion callback. With its 0.4 s delay it ends last, together
		// with the distance label.
		iTween.ScaleTo(_lbKm.gameObject, 
		               iTween.Hash(
			"scale",					Vector3.one,
			"time",						_fScaleLabelDur,
			"islocal",					true,
			"delay",					0.4f,
			"oncomplete",				"OnMoveToShowComplete",
			"oncompletetarget",			this.gameObject
			));
	}

	private void OnMoveToShowComplete()
	{
		if(null != _actionPlayMoveToShowEnd)
		{
			_actionPlayMoveToShowEnd();
		}
	}

	public void PlayMoveToHide(Action actionHideEnd = null)
	{
		_actionPlayMovetoHideEnd = actionHideEnd;
		// Hiding always starts from the shown position.
		this.transform.localPosition = Vector3.zero;
		iTween.MoveTo(this.gameObject, 
		              iTween.Hash(
			"position",					_v3DisappearPos,
			"time",						_fMoveToHideDur,
			"islocal",					true,
			"easetype",					moveToHideEaseType,
			"oncomplete",				"OnMoveToHideComplete",
			"oncompletetarget",			this.gameObject
			));
	}

	private void OnMoveToHideComplete()
	{
		if(null != _actionPlayMovetoHideEnd)
		{
			_actionPlayMovetoHideEnd();
		}  
	}
}

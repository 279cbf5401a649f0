/*
 * Fades the alpha, and optionally the RGB, of a named color property on the materials under this
 * object that have it. Awake collects the distinct materials once. Each Play call stops running
 * fades and starts one coroutine per material, so a fade that is cut off keeps its current color,
 * and the new one starts from whatever the material shows when its delay ends. _actionWhenFadeEnd
 * is invoked at the end of each material's coroutine, so it fires once per collected material, and
 * not at all when none were found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjeMatFadeAnim : MonoBehaviour 
{
	public System.Action _actionWhenFadeEnd;
	public string _strColorMatName = "_Color";
	
	private List<Material> _lstBodys = new List<Material>();
	
	void Awake()
	{
		RefindMat();
	}
	
	void RefindMat()
	{
		_lstBodys.Clear();
		
		Renderer[] arrRends = GetComponentsInChildren<Renderer>();
		for (int i = 0; i < arrRends.Length; i++)
		{
			if (arrRends[i].material.HasProperty(_strColorMatName))
			{
				// Skips a material already listed, so no material gets two competing coroutines.
				if(_lstBodys.Contains(arrRends[i].material)) continue;
				_lstBodys.Add(arrRends[i].material);
			}
		}
	}
	
	public void PlayFade(float fDuration, float fStartAlpha, float fEndAlpha, float fDelay = 0)
	{
		StopAllCoroutines();
		
		for (int i = 0; i < _lstBodys.Count; i++)
		{
			StartCoroutine(OnFadeInOrOut(fDuration, _lstBodys[i], fStartAlpha, fEndAlpha, fDelay));
		}
	}
	
	public void PlayFadeWithColor(float fDuration, float fStartAlpha, float fEndAlpha, Color colorFadeTo, float fDelay = 0)
	{
		StopAllCoroutines();
		for (int i = 0; i < _lstBodys.Count; i++)
		{
			StartCoroutine(OnFadeInOrOutWithColor(fDuration, _lstBodys[i], fStartAlpha, fEndAlpha, colorFadeTo, fDelay));
		}
	}
	
	IEnumerator OnFadeInOrOut(float fDuration, Material mat, float fStartAlpha, float fEndAlpha, float fDelay = 0)
	{
		if (fDelay > 0) yield return new WaitForSeconds(fDelay);
		
		Color colorSrc = mat.GetColor(_strColorMatName);
		
		float fDist = fEndAlpha - fStartAlpha;
		float fPercent = 0;
		
		for (float f = 0; f < fDuration; f += Time.deltaTime)
		{
			// fPercent runs linearly from 0 to 1: with duration 2, elapsed 0.5 gives 0.25, so
			// fading alpha 1 to 0 sets 0.75.
			float alpha = Mathf.Clamp01(1.0f * (1.0f - f / fDuration));
			fPercent = 1 - alpha;
			
			colorSrc.a = fStartAlpha + fPercent * fDist;
			mat.SetColor(_strColorMatName, colorSrc);
			yield return 0;
		}
		// The final value is written after the loop, so a zero or negative duration jumps straight
		// to fEndAlpha.
		colorSrc.a = fEndAlpha;
		mat.SetColor(_strColorMatName, colorSrc);
		if (_actionWhenFadeEnd != null) _actionWhenFadeEnd();
	}
	
	
	IEnumerator OnFadeInOrOutWithColor(float fDuration, Material mat, float fStartAlpha, float fEndAlpha, Color colorInFade, float fDelay = 0)
	{
		if (fDelay > 0) yield return new WaitForSeconds(fDelay);

		Color colorSrc = mat.GetColor(_strColorMatName);
		Color colorInProcess = colorSrc;
		
		float fDist = fEndAlpha - fStartAlpha;
		float fPercent = 0;

		float alpha = 0;
		
		for (float f = 0; f < fDuration; f += Time.deltaTime)
		{
			alpha = Mathf.Clamp01(1.0f * (1.0f - f / fDuration));
			fPercent = 1 - alpha;
			
			colorInProcess.a = fStartAlpha + fPercent * fDist;
			
			colorInProcess.r = colorSrc.r + fPercent * (colorInFade.r - colorSrc.r);
			colorInProcess.g = colorSrc.g + fPercent * (colorInFade.g - colorSrc.g);
			colorInProcess.b = colorSrc.b + fPercent * (colorInFade.b - colorSrc.b);
			
			mat.SetColor(_strColorMatName, colorInProcess);
			yield return 0;
		}
		
		// Ends exactly on the target color with fEndAlpha, replacing the last interpolated value.
		colorInFade.a = fEndAlpha;
		mat.SetColor(_strColorMatName, colorInFade);
		
		if (_actionWhenFadeEnd != null) _actionWhenFadeEnd();
	}
}

using UnityEngine;  
using System.Collections;  
  
[System.Serializable]
public class TransObject
{
	public GameObject _RendObject;
}

public class SceneRoadPartTransparent : MonoBehaviour 
{  
	/** alpha(1.0~ 0.0) */
	public float _endAlpha = 0.0f;
	
    public TransObject[] tr_Object = new TransObject[0]; 
	
	public float _startAlpha = 1.0f;
	
	/** transparent time */
	public float _trTime = 2.0f;  
	
	/** material color */
	public string _strColorMatName = "_Color";
	
	// Use this for initialization  
	void Start () 
	{  
		for (int i = 0; i < tr_Object.Length; i++) 
			setObjStartAlpha(tr_Object[i]._RendObject);  
	}  
  
	/** set start alpha */
	void setObjStartAlpha(GameObject obj)
	{
		// Reading material gives this renderer its own material instance, so objects sharing the
		// material keep their color.
		Color matcolor = obj.renderer.material.GetColor(_strColorMatName);
		matcolor.a = _startAlpha;
		obj.renderer.material.SetColor(_strColorMatName,matcolor);

		CheckActive(obj, _startAlpha);
	}

	void OnTriggerEnter(Collider collision) 
	{
		if(!CheckCollisionPlayer(collision.gameObject.layer)) return;
		StartTransparent();
	}
	
	/** check "role collide obj" */
	bool CheckCollisionPlayer(int Num)
	{
		switch(Num)
		{
		case 9:	
			return true;			

		case 14:				// player bullet layer
			return true;
		}
		return false;
	} 
	
	/** set transparent  */
	void StartTransparent()
	{
		// A fade still running from an earlier entry is stopped, so only the new one sets the color.
		StopAllCoroutines();
		for (int i = 0; i < tr_Object.Length; i++) 
		{
			// A piece hidden at alpha zero must be active again before its fade can show.
			tr_Object[i]._RendObject.SetActive(true);
			StartCoroutine(OnFadeInOrOutWithColor(_trTime, tr_Object[i]._RendObject, _startAlpha, _endAlpha, Color.white,0.0f));
		}
	} 
	
	IEnumerator OnFadeInOrOutWithColor(float fDuration, GameObject gObj, float fStartAlpha, float fEndAlpha, Color colorInFade, float fDelay = 0.0f)
	{
		if (fDelay > 0.0f)
			yield return new WaitForSeconds(fDelay);
	
		Color colorSrc = gObj.renderer.material.GetColor(_strColorMatName);
		Color colorInProcess = colorSrc;
		float fDist = fEndAlpha - fStartAlpha;
		float fPercent = 0.0f;
		float alpha = 0.0f;
		
		for(float fProcess = 0.0f; fProcess < fDuration; fProcess += Time.deltaTime)
		{	
			// fPercent runs from 0 to 1 over fDuration. Halfway through a 2-second fade from 1 to
			// 0, alpha is 0.5 and RGB is halfway to colorInFade.
			alpha = Mathf.Clamp01(1 - (fProcess / fDuration) * 1);
			fPercent = 1.0f - alpha;

			colorInProcess.a = fStartAlpha + (fPercent * fDist);
			colorInProcess.r = colorSrc.r + (fPercent * (colorInFade.r - colorSrc.r));
			colorInProcess.g = colorSrc.g + (fPercent * (colorInFade.g - colorSrc.g));
			colorInProcess.b = colorSrc.b + (fPercent * (colorInFade.b - colorSrc.b));
			gObj.renderer.material.SetColor(_strColorMatName, colorInProcess);

			yield return 0;
		}
			
		// The loop can stop short of the end, so the final color is set exactly.
		colorInFade.a = fEndAlpha;
		gObj.renderer.material.SetColor(_strColorMatName, colorInFade);
		CheckActive(gObj, fEndAlpha);
	}
	
	void CheckActive(GameObject gObj, float curAlpha)
	{
		// Only an alpha of exactly 0 hides the object.
		if(curAlpha == 0.0f)
		{
			gObj.SetActive(false);
		}
		else
		{
			gObj.SetActive(true);
		}
	}
}

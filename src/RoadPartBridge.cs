/*
 * When a collider on layer 9 or 14 enters the trigger, plays this object's Animation if it has one
 * and activates syncEffect. CameraShake reads shake settings from a GameDefine entry, falling back
 * to the default DoShake.
 */
using UnityEngine;  
  
public class RoadPartBridge : MonoBehaviour 
{  
	public GameObject syncEffect;
	void Start () 
	{  
	  
	}
	// Update is called once per frame  
	void Update () 
	{  
	  
	}  
  
	void OnTriggerEnter(Collider collision) 
	{
		if(!CheckCollisionPlayer(collision.gameObject.layer)) 
			return;

		if(GetComponent<Animation>())
		{
			animation.Play();
		}
		
		if(null != syncEffect)
		{
			syncEffect.SetActive(true);
			
			Debug.Log(" syncEffect = " + syncEffect);
		}
		
	}
	
	/** 檢查"滑雪者與障礙碰觸"  */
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

	void CameraShake(int nConfigID) {
		if (!GameDefine.dic.ContainsKey(nConfigID)) {
			MainCameraMgr.Instance.cameraShake.DoShake();
			return;
		}
		float[] array = GameDefine.dic[nConfigID].defineNum;
		// Eleven values are read, from index 0 to 10, so a shorter entry gets the default shake
		// instead.
		if (array.Length < 11) {
			MainCameraMgr.Instance.cameraShake.DoShake();
			return;
		}

		int nType = (int)array[0];
		Vector3 tmpRange = new Vector3(array[1], array[2], array[3]);
		Vector3 tmpSpeed = new Vector3(array[4], array[5], array[6]);
		float fDuration = array[7];
		float fAttenuationTime = array[8];
		float fDelay = array[9];
		// Any positive value in the last slot turns looping on.
		bool bLoop = array[10] > 0;

		MainCameraMgr.Instance.cameraShake.DoShake(nType, tmpRange, tmpSpeed, fDuration, fAttenuationTime, fDelay, bLoop);
	}
}

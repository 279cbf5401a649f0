/*
 * At Start, sets renderQueue, 4000 by default, on the material of this object's renderer and each
 * descendant's renderer, so they draw after lower queues.
 */
using UnityEngine;

public class ParticleFrontScript : MonoBehaviour {

	public int renderQueue = 4000;
	// Use this for initialization  
	void Start () {  
		SetRenderQueue(this.transform);  
	}  
	
	void SetRenderQueue(Transform currentTransform)  
	{  
		if(currentTransform.renderer != null && currentTransform.renderer.sharedMaterial != null)  
			currentTransform.renderer.material.renderQueue = renderQueue;
		if(currentTransform.childCount > 0){  
			foreach(Transform t in currentTransform){  
				SetRenderQueue(t);  
			}  
		}  
	}  
}  

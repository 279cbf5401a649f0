/*
 * At Start, overrides the camera projection's two scale terms; the second is scaled by width over
 * height relative to 1024 by 768.
 */
using UnityEngine;
 
public class SetCameraMatrix : MonoBehaviour {
	
	private Matrix4x4 mMatrix;
	// Use this for initialization
	void Start () {
		mMatrix = gameObject.camera.projectionMatrix;
		mMatrix[0,0] = 4.73215f;
		mMatrix[1,1] = Screen.width/1024.0f*6.31375f*768/Screen.height;
		gameObject.camera.projectionMatrix = mMatrix;
	}
}

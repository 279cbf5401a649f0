using UnityEngine;

public class AttachCamera : MonoBehaviour {
	
	public Transform target;
	public Vector3 offset = new Vector3(0, 5,-5);
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(target != null){
			// The offset is in world space and ignores target rotation: by default the camera sits
			// 5 up and 5 back along z.
			myTransform.position = target.position + offset;
			 myTransform.LookAt(target.position, Vector3.up);
		}
	}
}

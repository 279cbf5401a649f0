using UnityEngine;

public class MovementScript : MonoBehaviour {
	
	CharacterController cc;
	public float speed = 10.0f;
	
	// Use this for initialization
	void Awake () {
		cc = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//get the Input from Horizontal and Vertical axes
		Vector3 forward = Vector3.zero;
		forward.x = Input.GetAxis("Horizontal") * speed;
		forward.z = Input.GetAxis("Vertical") * speed;
		
		// SimpleMove takes units per second, applies gravity and ignores y, so no deltaTime or
		// vertical input is needed.
		cc.SimpleMove(forward);
	}
}

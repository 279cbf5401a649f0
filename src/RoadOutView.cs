/*
 * Destroys the parent object once this transform passes x = -1 in the main camera's viewport. It
 * skips the check during the QTE camera animation, and first allows only one destroy per enable.
 */
using UnityEngine;

public class RoadOutView : MonoBehaviour {
	public Camera mCam;
	private bool first;
	private Vector3 p = new Vector3 ();
	void OnEnable () {
		mCam = Camera.main;
		first = true;
	}
	
	// Update is called once per frame
	void Update () {
		// While the QTE camera animates, viewport positions are not checked, so nothing is
		// destroyed then.
		if (GameManager.self.isQTECameraAnim) {
			return;
		}
		p = mCam.WorldToViewportPoint (transform.position);
		if (p.x <= -1.0f && first) {
			first = false;
			Destroy(transform.parent.gameObject);
		}

	}

	void OnDisable(){
		first = false;

	}
}

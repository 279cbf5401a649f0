using UnityEngine;

public class setPositionY : MonoBehaviour {

    public float _positionY = -3.9f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pinned every frame, so any vertical move by other code lasts at most one frame.
        transform.position = new Vector3(transform.position.x, _positionY, transform.position.z);
	}
}

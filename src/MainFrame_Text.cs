using UnityEngine;

public class MainFrame_Text : MonoBehaviour {

    public float rate = 0.0f;
    private float lastx = 0.0f;

	// Use this for initialization
	void Start () {
	
        lastx = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
	
        if (lastx != transform.position.x)
        {
            // Pulls the label back by rate times its horizontal movement since last frame; with
            // rate 0.3 a move of 10 units lands 7 past lastx. The z position is always set to 0.
            transform.position = new Vector3(transform.position.x - (transform.position.x - lastx) * rate, transform.position.y, 0);
            lastx = transform.position.x;
        }
	}
}

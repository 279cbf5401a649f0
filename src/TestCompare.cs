using UnityEngine;

public class Test : MonoBehaviour
{
    CharacterController character;

    public void Compare()
    {
        // Ordinal-looking string compare; "039" sorts before "040", so this logs a negative value.
        Debug.Log(string.Compare("039", "040"));
    }

    // Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {


    }
}

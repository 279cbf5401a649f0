/*
 * Pins world rotation to myRotation in Start, Update and LateUpdate, overriding other rotation
 * changes each frame.
 */
using UnityEngine;
 
public class LockRotation1 : MonoBehaviour
{
	public Vector3 myRotation;
	void Start ()
	{
		transform.eulerAngles = myRotation;
	}
	
	void Update ()
	{
		transform.eulerAngles = myRotation;
	}
	
	void LateUpdate ()
	{
		transform.eulerAngles = myRotation;
	}
}

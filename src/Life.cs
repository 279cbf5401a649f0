/*
 * Empty MonoBehaviour; RequireComponent makes Unity add a CharacterController alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class Life : MonoBehaviour {	

	void Start (){ }

	void Update () { }

	void Move () { }
}

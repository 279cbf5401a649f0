/*
 * On click, fires the Animator trigger "Interactive" unless layer 0 is already in the state of
 * that name.
 */
using UnityEngine;

public class ExhibitAnimatorCtrl : MonoBehaviour 
{
	private Animator _comAnim;

	void Start () 
	{
		_comAnim = GetComponent<Animator>();
	}

	void OnClick()
	{
		if (!_comAnim.GetCurrentAnimatorStateInfo(0).IsName("Interactive"))
		{
			_comAnim.SetTrigger("Interactive");
		}
	}
}

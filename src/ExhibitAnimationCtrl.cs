/*
 * Loops the first clip of the Animation component whenever nothing is playing and cross-fades to
 * the second clip on click; clip names are gathered once in Start, in component order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExhibitAnimationCtrl : MonoBehaviour 
{
	private Animation _comAnim;
	private List<string> _lstClipNames = new List<string>();

	void Start () 
	{
		_comAnim = GetComponent<Animation>();
		foreach (AnimationState state in _comAnim)
		{
			_lstClipNames.Add(state.name);
		}
	}

	void Update () 
	{
		if (!_comAnim.isPlaying && _lstClipNames.Count > 0)
		{
			_comAnim.CrossFade(_lstClipNames[0], 0.2f);
		}
	}

	void OnClick()
	{
		if (_lstClipNames.Count > 1)
		{
			_comAnim.CrossFade(_lstClipNames[1], 0.2f);
		}
	}
}

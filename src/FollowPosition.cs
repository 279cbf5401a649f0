using UnityEngine;

/// <summary>
/// Keeps the object on the bind point's position (not its rotation), for effects parented to a
/// role but placed at one of its bind points.
/// </summary>
public class FollowPosition : MonoBehaviour
{
	public Transform bindpoint;

	void LateUpdate()
	{
		if (bindpoint != null)
		{
			transform.position = bindpoint.position;
		}
	}
}

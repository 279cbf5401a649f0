using UnityEngine;

/// <summary>
/// Turns the object (an eye) towards m_LookTarget; the point looked at moves towards the target at
/// m_fFollowSpeed, so the eye follows smoothly instead of snapping.
/// </summary>
public class EyeLookAnim : MonoBehaviour
{
	public Transform m_LookTarget;
	public float m_fFollowSpeed = 10f;

	private Vector3 _vecLookAt;
	private bool _bHasLook;

	void LateUpdate()
	{
		if (m_LookTarget == null)
		{
			return;
		}
		if (!_bHasLook)
		{
			_vecLookAt = m_LookTarget.position;
			_bHasLook = true;
		}
		_vecLookAt = Vector3.MoveTowards(_vecLookAt, m_LookTarget.position, m_fFollowSpeed * Time.deltaTime);
		transform.LookAt(_vecLookAt);
	}
}

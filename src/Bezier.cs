using UnityEngine;

/// <summary>
/// Cubic Bezier curve from p0 to p3; the two handles are offsets from the ends (p0 + v0 and
/// p3 + v1).
/// </summary>
public class Bezier
{
	private Vector3 _p0;
	private Vector3 _p1;
	private Vector3 _p2;
	private Vector3 _p3;

	public Bezier(Vector3 p0, Vector3 v0, Vector3 v1, Vector3 p3)
	{
		ResetBezier(p0, v0, v1, p3);
	}

	public void ResetBezier(Vector3 p0, Vector3 v0, Vector3 v1, Vector3 p3)
	{
		_p0 = p0;
		_p1 = p0 + v0;
		_p2 = p3 + v1;
		_p3 = p3;
	}

	/// <summary>
	/// The point at t, from 0 (start) to 1 (end).
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		float u = 1 - t;
		return _p0 * (u * u * u) + _p1 * (3 * u * u * t) + _p2 * (3 * u * t * t) + _p3 * (t * t * t);
	}
}

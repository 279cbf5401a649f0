/*
 * Draws a sphere of the chosen color and radius at this object's position in the scene view.
 */
using UnityEngine;

public class GizmoPosShow : MonoBehaviour
{
    public Color color = Color.red;
    public float _fSize = 1.0f;

    void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawSphere(transform.position, _fSize);
    }
}

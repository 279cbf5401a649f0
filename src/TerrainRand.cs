/*
 * Holds a prefab, three per-axis rotation values and a count, also active in edit mode.
 */
using UnityEngine;
 
[ExecuteInEditMode()]
public class TerrainRand : MonoBehaviour {
 
    public GameObject prefab;
 
    public float randomRotationX = 0;
    public float randomRotationY = 0;
    public float randomRotationZ = 0;
 
    public int count=1000;
}

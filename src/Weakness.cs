/*
 * Serializable pair of a float ratio and a Transform, editable in Unity's Inspector.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Weakness {
    public float _selfRatio;
    public Transform _point;
}

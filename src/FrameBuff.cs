/*
 * Pairs a resource name with the anchor point used for a frame.
 */
using UnityEngine;

public class FrameBuff
{
    public string ResName;
    public FrameAnchorPoint anchor;
}

/*
 * Base MonoBehaviour with empty virtual hooks for subclasses to override, plus SetLayer, which
 * stamps one layer and tag onto this object's hierarchy.
 */
using UnityEngine;

public class AnimateMsgAccepter : MonoBehaviour {
	// Use this for initialization
	public AnimateMsgAccepter ()
	{	
	}
	
	public virtual void Speak()
	{
	}

	public virtual bool AutoRoadReq {
		get { return true; }
	}
	
	protected virtual void SetLayer(int layer,string tag)
	{
		// GetComponentsInChildren also returns this object's own Transform, so the root is
		// retagged too.
		var listChild = GetComponentsInChildren<Transform>();
		foreach(var child in listChild)
		{
			child.gameObject.layer = layer;
			child.gameObject.tag = tag;
		}
	}
}

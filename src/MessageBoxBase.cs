using UnityEngine;

public class MessageBoxBase : MonoBehaviour {
	
	
	/// <summary>
	/// Arguments are positional and depend on the subclass: a string, or a HitCountType as an int.
	/// </summary>
	public virtual void InitMessage(params object[] argParam)
	{
		
	}
	
	/// <summary>
	/// Plays the animation.
	/// </summary>
	public virtual void Play()
	{
		
	}
	
	/// <summary>
	/// Destroies the message.
	/// </summary>
	public virtual void DestroyMessage()
	{
		// Destroys the whole notice object, so any reference kept to it after this is dead.
		GameObject.Destroy(this.gameObject);	
	}
}

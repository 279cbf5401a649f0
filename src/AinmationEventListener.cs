/*
 * Relays an animation event through OnVoidEvent to whatever handler is currently assigned to
 * OnVoid.
 */
using UnityEngine;

public class AinmationEventListener : MonoBehaviour
{
    public delegate void VoidDelegate();
    public VoidDelegate OnVoid;
    public void OnVoidEvent()
    {
        if (OnVoid != null)
        {
            OnVoid();
        }
    }
}

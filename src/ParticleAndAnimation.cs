/*
 * Restarts every particle system and legacy Animation under this object, inactive children
 * included, either looping or once. Start plays them once, and both modes are offered in the
 * inspector context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {
    void Start() {
        PlayOnce();
    }

    [ContextMenu("Play Loop")]
    public void PlayLoop() {

        var particle_system = GetComponentsInChildren<ParticleSystem>(true);

        foreach (var i in particle_system) {
            i.loop = true;
            i.Play();
        }

        var animaiton = GetComponentsInChildren<Animation>(true);

        foreach (var i in animaiton) {
            i.wrapMode = WrapMode.Loop;
            i.Play();
        }
    }

    [ContextMenu("Play Once")]
    public void PlayOnce() {

        var particle_system = GetComponentsInChildren<ParticleSystem>(true);

        foreach (var i in particle_system) {
            i.loop = false;
            i.Play();
        }

        var animaiton = GetComponentsInChildren<Animation>(true);

        foreach (var i in animaiton) {
            // WrapMode.Once stops at the clip end, where Loop in PlayLoop repeats it.
            i.wrapMode = WrapMode.Once;
            i.Play();
        }
    }
}

/*
 * Static coroutines that wait a given number of seconds and then run one action, or a list of
 * actions with one per frame end. They only run when passed to StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DelayToInvoke : MonoBehaviour
{
    public static IEnumerator DelayToInvokeDo(System.Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
    public static IEnumerator DelayToInvokeDo(List<System.Action> action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        foreach (var p in action)
        {
            p();
            // Waits for the frame end after each call, so n actions span n frames.
            yield return new WaitForEndOfFrame();
        }
    }
}

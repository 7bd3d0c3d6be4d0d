/*
 * Extension that runs an action once after a delay in seconds, through a coroutine owned by the
 * given MonoBehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Utility
{
    public static void Invoke(this MonoBehaviour mb, System.Action f, float delay)
    {
        mb.StartCoroutine(InvokeRoutine(f, delay));
    }

    private static IEnumerator InvokeRoutine(System.Action f, float delay)
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the action never runs.
        yield return new WaitForSeconds(delay);
        f();
    }
}

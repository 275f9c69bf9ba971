/*
 * Waits the given number of real seconds, ignoring Time.timeScale, by yielding once per frame
 * until the time has passed.
 */
using UnityEngine;
using System.Collections;

public static class CoroutineUtil
{
    public static IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}

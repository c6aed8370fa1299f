/*
 * Returns the TimerBehaviour on a GameObject, adding one when absent, so repeated calls reuse one
 * component.
 */
using UnityEngine;

public class TimerManager
{
    public static TimerBehaviour GetTimer(GameObject target)
    {
        TimerBehaviour tb = target.GetComponent<TimerBehaviour>();
        if (tb == null)
        {
            tb = target.AddComponent<TimerBehaviour>();
        }
        return tb;
    }
}

using UnityEngine;

/// <summary>
/// Timer component that TimerManager.GetTimer finds or adds on a GameObject.
/// </summary>
public class TimerBehaviour : MonoBehaviour
{
}

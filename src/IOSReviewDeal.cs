/*
 * Defines a component whose Start runs nothing, so attaching it has no effect.
 */
using UnityEngine;

public class IOSReviewDeal : MonoBehaviour
{
    void Start()
    {
    }

}

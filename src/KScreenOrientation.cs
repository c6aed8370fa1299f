/*
 * Forces landscape-left on Awake, then on Start allows auto-rotation limited to the two landscape
 * orientations, never portrait.
 */
using UnityEngine;

public class KScreenOrientation : MonoBehaviour
{

    void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }
}

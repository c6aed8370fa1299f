using UnityEngine;

public class CameraPropery : MonoSingleton<CameraPropery>
{
    public int cameraWidth;
    public float cameraHeigh; 

	// Use this for initialization
	void Start () 
    {
        #if UNITY_EDITOR
        int nX = Screen.width;
        int nY = (int)((1920f / CameraView.UIWIDTH) * CameraView.UIHEIGHT);
        Screen.SetResolution(nX, nY, true);
        #endif
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}

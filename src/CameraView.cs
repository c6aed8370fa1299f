/// <summary>
/// Reference size of the UI layout, in pixels.
/// </summary>
public static class CameraView
{
    public const float UIWIDTH = 1280f;
    public const float UIHEIGHT = 720f;
}

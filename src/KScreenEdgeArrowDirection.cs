/*
 * Keeps an arrow on the screen border, pointing toward a world object while that object is off
 * screen. Each frame the target is projected through the scene camera. If the point falls outside
 * the screen, it is clamped to the border and the arrow is turned to one of eight angles by the
 * edge or corner it hit. The arrow is then kept half its height from the ends of that edge and
 * placed through the UI camera. While the point is on screen, or after the component is disabled,
 * the arrow is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Ui 持续跟踪3D目标位置
/// </summary>
[AddComponentMenu("KEngine/KScreenEdgeArrowDirection")]
public class KScreenEdgeArrowDirection : MonoBehaviour
{
    [Header("3D场景下的目标点")]
    public GameObject directionTarget;
    [Header("箭头")]
    public GameObject directionTargetArrow;
    // 画布相机
    public Camera camera;
    public Camera uiCamera;

    /// <summary>
    /// Overrides the inspector uiCamera with the "UIRoot/UICamera" object when it exists. The
    /// target is still projected through the scene camera.
    /// </summary>
    void Start()
    {
        GameObject cameraGo = GameObject.Find("UIRoot/UICamera");
        if (cameraGo != null)
        {
            uiCamera = cameraGo.GetComponent<Camera>();
        }
    }
    void OnDisable()
    {
        if (directionTargetArrow != null)
        {
            directionTargetArrow.SetActive(false);
        }
    }

    void Update()
    {
        // If any reference is missing, the frame is skipped and the arrow keeps its last state.
        if (camera == null 
            || directionTarget == null
            || directionTargetArrow == null) { return; }

        Vector3 point = camera.WorldToScreenPoint(directionTarget.transform.position);
        if (point.z < 0 && !camera.orthographic)
        {
            // Behind a perspective camera: mirror about the screen centre and push the point off screen.
            float depth = -point.z;
            Vector3 center = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
            Vector3 offset = center - new Vector3(point.x, point.y, 0);
            // A point exactly at the centre has no direction and would make scale 0, so downward
            // is used instead.
            if (offset == Vector3.zero) { offset = Vector3.down; }
            // Example on a 1000×600 screen: point (600, 300) gives offset (-100, 0) and scale 0.2,
            // so point becomes (500, 300) + (-100, 0) × 10 = (-500, 300). The larger axis always
            // ends two half-sizes from the centre, beyond the edge.
            float scale = Mathf.Max(Mathf.Abs(offset.x) / center.x, Mathf.Abs(offset.y) / center.y);
            point = center + offset * (2f / scale);
            point.z = depth;
        }

        // The bounds are inclusive, so a point lying exactly on the border counts as on screen.
        if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height)
        {
            directionTargetArrow.SetActive(true);
            // Half the arrow's size; only its y half is used below, for both vertical and
            // horizontal edges.
            Vector2 sizeDelta = (directionTargetArrow.transform as RectTransform).sizeDelta/2;
            Vector3 directionUIPoint = point;
            directionUIPoint.x = directionUIPoint.x < 0 ? 0 : directionUIPoint.x;
            directionUIPoint.x = directionUIPoint.x > Screen.width ? Screen.width : directionUIPoint.x;
            directionUIPoint.y = directionUIPoint.y < 0 ? 0 : directionUIPoint.y;
            directionUIPoint.y = directionUIPoint.y > Screen.height ? Screen.height : directionUIPoint.y;

            // 四个角
            if (directionUIPoint.x == Screen.width && directionUIPoint.y == Screen.height)
            {
                directionTargetArrow.transform.eulerAngles = new Vector3(0,0,45);
            }
            else if (directionUIPoint.x == Screen.width && directionUIPoint.y == 0)
            {
                directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, -45);
            }
            else if (directionUIPoint.x == 0 && directionUIPoint.y == 0)
            {
                directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, -135);
            }
            else if (directionUIPoint.x == 0 && directionUIPoint.y == Screen.height)
            {
                directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, 135);
            }
            else
            {
                // 四条边
                if (directionUIPoint.x == Screen.width)
                {
                    directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, 0);
                }
                else if (directionUIPoint.y == Screen.height)
                {
                    directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, 90);
                }
                else if (directionUIPoint.x == 0)
                {
                    directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, 180);
                }
                else if (directionUIPoint.y == 0)
                {
                    directionTargetArrow.transform.eulerAngles = new Vector3(0, 0, -90);
                }
                // 纠正靠近边上位置
                if (directionUIPoint.x >= Screen.width || directionUIPoint.x <= 0)
                {
                    if (directionUIPoint.y > Screen.height - sizeDelta.y)
                    {
                        directionUIPoint.y = Screen.height - sizeDelta.y;
                    }
                    else if(directionUIPoint.y < sizeDelta.y)
                    {
                        directionUIPoint.y = sizeDelta.y;
                    }
                }
                else if (directionUIPoint.y >= Screen.height || directionUIPoint.y <= 0)
                {
                    if (directionUIPoint.x > Screen.width - sizeDelta.y)
                    {
                        directionUIPoint.x = Screen.width - sizeDelta.y; 
                    }
                    else if (directionUIPoint.x < sizeDelta.y)
                    {
                        directionUIPoint.x = sizeDelta.y;
                    }
                }
            }
            // z still holds the depth from the scene camera, which ScreenToWorldPoint uses as the
            // distance from uiCamera. The local z is then reset so the arrow lies in its parent's
            // plane.
            directionUIPoint = uiCamera.ScreenToWorldPoint(directionUIPoint);
            directionTargetArrow.transform.position = directionUIPoint;
            directionTargetArrow.transform.localPosition = new Vector3(directionTargetArrow.transform.localPosition.x, directionTargetArrow.transform.localPosition.y, 0);
        }
        else
        {
            directionTargetArrow.SetActive(false);
        }
    }
}

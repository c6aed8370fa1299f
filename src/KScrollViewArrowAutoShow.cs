/*
 * Shows or hides four optional arrows as a ScrollRect moves, so each arrow tells whether more
 * content lies that way. Awake subscribes to onValueChanged, and OnEnable runs the same check
 * once. Normalized x 0 is the left end and y 0 the bottom. So the left and bottom arrows show
 * above Epsilon, and the right and top arrows show below 1 − Epsilon.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ScrollView 自动拖到底部时判断箭头,ScrollRect 普通版本的
/// </summary>
[AddComponentMenu("KEngine/KScrollViewArrowAutoShow")]
public class KScrollViewArrowAutoShow : MonoBehaviour
{

    ScrollRect scrollRect;
    RectTransform scrollRectTransform;
    
    public GameObject ArrowLeft;
    public GameObject ArrowRight;
    public GameObject ArrowTop;
    public GameObject ArrowBottom;

    /// <summary>
    /// 误差 关于浮点型等于判断的问题
    /// </summary>
    const float Epsilon = 0.000001f;

    void Awake()
    {
        scrollRect = transform.GetComponent<ScrollRect>();
        scrollRectTransform = scrollRect.GetComponent<RectTransform>();
        scrollRect.onValueChanged.AddListener(OnValueChanged);
    }

    void OnEnable()
    {
        // Relies on Awake having set scrollRect first.
        OnValueChanged(scrollRect.normalizedPosition);
    }

    void OnValueChanged(Vector2 vec)
    {
        if (ArrowLeft != null)
        {
            if (vec.x > Epsilon)
            {
                // Both tests together amount to activeSelf being false, so SetActive is called
                // only when the state really changes.
                if (!ArrowLeft.activeInHierarchy && !ArrowLeft.activeSelf)
                {
                    ArrowLeft.SetActive(true);
                }
            }
            else
            {
                // Hiding also requires the arrow to be active in the hierarchy, so an arrow under
                // an inactive parent keeps activeSelf true.
                if (ArrowLeft.activeInHierarchy && ArrowLeft.activeSelf)
                {
                    ArrowLeft.SetActive(false);
                }
            }
        }

        if (ArrowRight != null)
        {
            if (vec.x < 1 - Epsilon)
            {
                if (!ArrowRight.activeInHierarchy && !ArrowRight.activeSelf)
                {
                    ArrowRight.SetActive(true);
                }
            }
            else
            {
                if (ArrowRight.activeInHierarchy && ArrowRight.activeSelf)
                {
                    ArrowRight.SetActive(false);
                }
            }
        }

        if (ArrowBottom != null)
        {
            if (vec.y > Epsilon)
            {
                if (!ArrowBottom.activeInHierarchy && !ArrowBottom.activeSelf)
                {
                    ArrowBottom.SetActive(true);
                }
            }
            else
            {
                if (ArrowBottom.activeInHierarchy && ArrowBottom.activeSelf)
                {
                    ArrowBottom.SetActive(false);
                }
            }
        }

        if (ArrowTop != null)
        {
            if (vec.y < 1 - Epsilon)
            {
                if (!ArrowTop.activeInHierarchy && !ArrowTop.activeSelf)
                {
                    ArrowTop.SetActive(true);
                }
            }
            else
            {
                if (ArrowTop.activeInHierarchy && ArrowTop.activeSelf)
                {
                    ArrowTop.SetActive(false);
                }
            }
        }
    }
}

/*
 * Builds axis-aligned world-space rectangles for RectTransforms and tests them for overlap.
 */
using UnityEngine;

public static class RectTransformExtensions
{
    public static bool Overlaps(this RectTransform a, RectTransform b)
    {
        return WorldRect(a).Overlaps(WorldRect(b));
    }

    public static bool Overlaps(this RectTransform a, RectTransform b, bool allowInverse)
    {
        return WorldRect(a).Overlaps(WorldRect(b), allowInverse);
    }


    /// <summary>
    /// Scales rect size by absolute lossy scale and offsets by pivot. For example, width 200, scale
    /// 0.5, pivot 0.5 and position x 100 give width 100 starting at x 50.
    /// </summary>
    public static Rect WorldRect(this RectTransform rectTransform)
    {
        Vector2 sizeDelta = rectTransform.rect.size;
        float rectTransformWidth = sizeDelta.x * Mathf.Abs(rectTransform.lossyScale.x);
        float rectTransformHeight = sizeDelta.y * Mathf.Abs(rectTransform.lossyScale.y);

        Vector3 position = rectTransform.position;
        return new Rect(position.x - rectTransformWidth * rectTransform.pivot.x,
            position.y - rectTransformHeight * rectTransform.pivot.y,
            rectTransformWidth, rectTransformHeight);
    }
}

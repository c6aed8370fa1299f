/*
 * Each frame, aligns or stretches this RectTransform against the targets listed in relation.
 * Position entries move the object so that a chosen edge or centre line meets the chosen line of
 * the target. Extension entries move only this object's top or bottom edge to the matching edge of
 * the target. Both objects' anchoredPosition plus rect bounds are compared directly, with no
 * conversion between parents.
 */
using System;
using UnityEngine;

[AddComponentMenu("KEngine/KRelation")]
public class KRelation : MonoBehaviour
{
    public enum RelationType
    {
        Position,
        Extension
    }
    public enum RelationPosition
    {
        Top,
        Bottom,
        Top_Middle_Bottom,
        Left,
        Right,
        Left_Middle_Right
    }
    [Serializable]
    public struct Relation
    {
        public RelationType type;
        public RelationPosition selfPosition;
        public RelationPosition targetPosition;
        public RectTransform target;
        [HideInInspector]
        public Vector2 targetPositionInSelfParent;
    }
    public Relation[] relation;

    private RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Returns one coordinate of the chosen line, with the other axis left 0. Example:
    /// anchoredPosition.y 100 and rect y from -50 to 50 give Top (0, 150) and Bottom (0, 50).
    /// </summary>
    Vector2 GetPosition(RelationPosition rp, RectTransform rt)
    {
        Vector2 ds = new Vector2(0, 0);
        if (rp == RelationPosition.Top)
        {
            ds += new Vector2(0, rt.anchoredPosition.y + rt.rect.max.y);
        }
        else if (rp == RelationPosition.Bottom)
        {
            ds += new Vector2(0, rt.anchoredPosition.y + rt.rect.min.y);
        }
        else if (rp == RelationPosition.Top_Middle_Bottom)
        {
            ds += new Vector2(0, rt.anchoredPosition.y + rt.rect.center.y);
        }
        else if (rp == RelationPosition.Left)
        {
            ds += new Vector2(rt.anchoredPosition.x + rt.rect.min.x, 0);
        }
        else if (rp == RelationPosition.Right)
        {
            ds += new Vector2(rt.anchoredPosition.x + rt.rect.max.x, 0);
        }
        else if (rp == RelationPosition.Left_Middle_Right)
        {
            ds += new Vector2(rt.anchoredPosition.x + rt.rect.center.x, 0);
        }
        return ds;
    }

    void UpdatePosition(Relation r)
    {
        Vector2 targetPosition = GetPosition(r.targetPosition, r.target);
        Vector2 selfPosition = GetPosition(r.selfPosition, rectTransform);
        // The unused axis is 0 in both positions, so pairing two lines of the same axis moves the
        // object only along that axis.
        rectTransform.anchoredPosition += targetPosition - selfPosition;
    }

    /// <summary>
    /// Moves a single edge through offsetMax or offsetMin, so the opposite edge stays put and the
    /// height changes. The self edge always meets the same-named edge of the target; targetPosition
    /// is not read, and any selfPosition other than Top or Bottom does nothing.
    /// </summary>
    void UpdateExtension(Relation r)
    {
        if (r.selfPosition == RelationPosition.Top)
        {
            Vector2 targetDimension = new Vector2(rectTransform.anchoredPosition.x, r.target.anchoredPosition.y + r.target.rect.max.y);
            // Example: target top at 200 and own top at 150 raise offsetMax.y by 50.
            rectTransform.offsetMax += new Vector2(0, targetDimension.y - GetPosition(r.selfPosition, rectTransform).y);
        }
        else if (r.selfPosition == RelationPosition.Bottom)
        {
            Vector2 targetDimension = new Vector2(rectTransform.anchoredPosition.x, r.target.anchoredPosition.y + r.target.rect.min.y);
            rectTransform.offsetMin += new Vector2(0, targetDimension.y - GetPosition(r.selfPosition, rectTransform).y);
        }
    }

    /// <summary>
    /// Runs every frame with no change check, in array order, so each entry sees the moves made by
    /// earlier entries.
    /// </summary>
    void Update()
    {
        foreach (Relation r in relation)
        {
            if (r.type == RelationType.Position)
            {
                UpdatePosition(r);
            }
            else
            {
                UpdateExtension(r);
            }
        }
    }
}

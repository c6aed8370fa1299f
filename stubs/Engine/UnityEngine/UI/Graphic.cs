// Stand-in for UnityEngine.UI's graphics (Graphic, Image, Text) and GraphicRaycaster: state holders, no drawing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();

        public void Clear() { m_Positions.Clear(); }
        public void AddVert(Vector3 position) { m_Positions.Add(position); }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] bool m_RaycastTarget = true;
        readonly VertexHelper m_Mesh = new VertexHelper();

        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
            SetMaterialDirty();
        }

        // There is no canvas update loop: the mesh is rebuilt at once.
        public virtual void SetVerticesDirty() { OnPopulateMesh(m_Mesh); }

        /// <summary>
        /// Empty here; Unity schedules a material rebuild for the next canvas update.
        /// </summary>
        public virtual void SetMaterialDirty() { }

        // A quad over the rect.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform.rect;
            vh.AddVert(new Vector3(r.xMin, r.yMin, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMax, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMin, 0f));
        }

        protected override void OnEnable() { SetAllDirty(); }

        // The axis-aligned world rect of a RectTransform.
        internal static Rect WorldRect(RectTransform rt)
        {
            Rect r = rt.rect;
            Vector3 a = rt.TransformPoint(new Vector3(r.xMin, r.yMin, 0f)), b = rt.TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        /// <summary>
        /// The setter only stores the sprite here; Unity's marks the graphic dirty when the sprite
        /// changes.
        /// </summary>
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;

        /// <summary>
        /// The setter only stores the string here; Unity's also marks the vertices and layout dirty
        /// when the text changes.
        /// </summary>
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }

    // Hits the raycast-target graphics under its canvas whose rect holds the pointer.
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override Camera eventCamera
        {
            get
            {
                Canvas c = GetComponent<Canvas>();
                return c == null ? null : c.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null) return;
            Vector2 pos = eventData.position;
            Vector3 world = new Vector3(pos.x, pos.y, 0f);
            Camera cam = canvas.worldCamera;
            if (cam != null)
            {
                float depth = (Quaternion.Inverse(cam.transform.rotation) * (transform.position - cam.transform.position)).z;
                world = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, depth));
            }
            int order = 0;
            foreach (Graphic g in GetComponentsInChildren<Graphic>())
            {
                order++;
                if (!g.raycastTarget || !g.isActiveAndEnabled) continue;
                // Tests against the axis-aligned bounding rect, so a rotated graphic is hit over
                // that whole box, where Unity tests the rectangle itself.
                Rect r = Graphic.WorldRect(g.rectTransform);
                if (world.x >= r.xMin && world.x <= r.xMax && world.y >= r.yMin && world.y <= r.yMax)
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = order, sortingOrder = canvas.sortingOrder, screenPosition = pos });
            }
        }
    }
}

/*
 * Shrinks a UI object when the screen is relatively taller than the UI design size. Start records
 * the object's scale as a base, and updateScale sets the scale to that base times a height factor.
 * In the editor, Update reapplies this every frame. At runtime it reapplies only when the x scale
 * changes, and it carries an x mirror flip into the saved base.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Client.Scripts.framework.ului.KWidget
{
    class KAutoScaleWithHeight : MonoBehaviour
    {
        /// <summary>
        /// Extra multiplier on the computed factor; it is used only when the factor is below 0.96.
        /// </summary>
        public float scalePre = 1;
        /// <summary>
        /// Base scales from Start; every resize multiplies these, not the current scale, so
        /// repeated calls don't compound.
        /// </summary>
        private Vector3 rectScale = Vector3.one;
        private Vector3 tranScale = Vector3.one;
        private RectTransform rectTran = null;
        private Transform tran = null;

        private void Start()
        {
            rectTran = this.gameObject.GetComponent<RectTransform>();
            if (rectTran != null)
            {
                rectScale = rectTran.localScale;
            }
            tran = this.gameObject.GetComponent<Transform>();
            if (tran != null)
            {
                tranScale = tran.localScale;
            }
            updateScale();
        }

        //对于策划在场景中修改了localScale，此时只能在运行时重新计算
        public void ResetScale()
        {
            Update();
        }

        private void updateScale()
        {
            // Notch width, weighted by 1.8, is removed from the usable screen width. If the
            // remaining aspect equals UIWIDTH/UIHEIGHT, the factor is 1 and nothing changes.
            float scale = CameraView.UIWIDTH * Screen.height / ((Screen.width - PlatformHelper.GetNotchfitWidth()*1.8f) * CameraView.UIHEIGHT);
            // At 0.96 or above the scale is left as it is, so a previously applied shrink stays.
            if (scale < 0.96)
            {
                scale = scale * scalePre;
                RectTransform rt = this.gameObject.GetComponent<RectTransform>();
                if (rt != null)
                {
                    rt.localScale = new Vector3(rectScale.x * scale, rectScale.y * scale, rectScale.z * scale);
                }
                // On a UI object this returns the same RectTransform, so this write is the one
                // that takes effect.
                Transform t = this.gameObject.GetComponent<Transform>();
                if (t != null)
                {
                    t.localScale = new Vector3(tranScale.x * scale, tranScale.y * scale, tranScale.z * scale);
                }
            }
        }

        void Update()
        {
            if (STUtils.IsEditorMode())
            {
                updateScale();
            }
            else
            {
                if (rectTran != null && rectTran.localScale.x != rectScale.x)
                {
                    // A sign change on x means the object was mirrored, so the saved base is
                    // flipped too and the recomputed scale keeps the mirror.
                    if (rectTran.localScale.x > 0 && rectScale.x < 0 || rectTran.localScale.x < 0 && rectScale.x > 0)
                    {
                        rectScale = new Vector3(rectScale.x * -1, rectScale.y, rectScale.z);
                    }
                    if (tran != null)
                    {
                        if (tran.localScale.x > 0 && tranScale.x < 0 || tran.localScale.x < 0 && tranScale.x > 0)
                        {
                            tranScale = new Vector3(tranScale.x * -1, tranScale.y, tranScale.z);
                        }
                    }
                    updateScale();
                }
            }
        }
    }
}

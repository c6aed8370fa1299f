// Stand-in for UnityEngine.Camera: the projection fields and the world/screen maths that follow from them and the transform, no rendering.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_FieldOfView = 60f;

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }

        // Half the visible height at view depth z (world units).
        float HalfHeight(float z) { return m_Orthographic ? m_OrthographicSize : z * (float)Math.Tan(m_FieldOfView * Math.PI / 360.0); }

        float Aspect() { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; }

        // Screen pixels from the bottom-left corner; z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(v.z);
            if (h == 0f) return new Vector3(0f, 0f, v.z);
            return new Vector3((v.x / (h * Aspect()) + 1f) * 0.5f * Screen.width, (v.y / h + 1f) * 0.5f * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            var v = new Vector3((position.x / Screen.width * 2f - 1f) * h * Aspect(), (position.y / Screen.height * 2f - 1f) * h, position.z);
            return transform.position + transform.rotation * v;
        }
    }
}

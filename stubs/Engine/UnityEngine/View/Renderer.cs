// Stand-in for UnityEngine.Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, LineRenderer) and Material: state only, no drawing.
using System;

namespace UnityEngine
{
    public enum SkinQuality
    {
        Auto = 0,
    }

    public class Material : Object
    {
        // -1 uses the shader's queue.
        [SerializeField] int m_RenderQueue = -1;

        public Material(Material source)
        {
            name = source.name;
            m_RenderQueue = source.m_RenderQueue;
        }

        internal Material() { }

        public int renderQueue { get { return m_RenderQueue; } set { m_RenderQueue = value; } }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        bool m_OwnMaterial;

        // The first read gives the renderer its own copy of a shared material, as in Unity.
        public Material material
        {
            get
            {
                if (m_Material != null && !m_OwnMaterial)
                {
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
                    m_OwnMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                m_OwnMaterial = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] SkinQuality m_Quality;

        public SkinQuality quality { get { return m_Quality; } set { m_Quality = value; } }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[2];

        // Sets as many points as the line has (two unless changed), as Unity does.
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }
}

// Stand-in for Unity UI's mesh effects (UnityEngine.UI): a vertex list with triangles, effects that rewrite it, Shadow. Not the real Unity UI.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    // Vertices and the triangle indices over them.
    public class VertexHelper
    {
        private List<UIVertex> m_Verts = new List<UIVertex>();
        private List<int> m_Indices = new List<int>();

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        // Every three vertices of the stream make one triangle.
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = m_Verts.Count;
            for (int i = 0; i < verts.Count; i++)
            {
                m_Verts.Add(verts[i]);
                m_Indices.Add(start + i);
            }
        }

        // Three vertices per triangle, shared vertices repeated.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int index in m_Indices)
            {
                stream.Add(m_Verts[index]);
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    // Draws a copy of the triangles behind them, moved by effectDistance and tinted effectColor.
    public class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
        public bool useGraphicAlpha = true;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            List<UIVertex> result = new List<UIVertex>(verts.Count * 2);
            foreach (UIVertex vert in verts)
            {
                UIVertex shadow = vert;
                shadow.position += new Vector3(effectDistance.x, effectDistance.y, 0f);
                Color32 tint = effectColor;
                if (useGraphicAlpha)
                {
                    tint.a = (byte)(tint.a * vert.color.a / 255);
                }
                shadow.color = tint;
                result.Add(shadow);
            }
            result.AddRange(verts);
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }
    }
}

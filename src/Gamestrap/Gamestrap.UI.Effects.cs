/*
 * Base class for mesh effects. ModifyMesh reads the graphic's vertices as a triangle list, lets
 * the subclass recolour or move them, then rebuilds the mesh from that list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Gamestrap
{
	public abstract class GamestrapEffect : BaseMeshEffect
	{
		public override void ModifyMesh(VertexHelper vh)
		{
			if(!IsActive()) return;
			
			List<UIVertex> vertexList = new List<UIVertex> ();
			vh.GetUIVertexStream(vertexList);
			ModifyVerticesWrapper(vertexList);
			vh.Clear();
			vh.AddUIVertexTriangleStream(vertexList);
		}
		
		/// <summary>
		/// UIVertex is a struct, so the element is copied, changed and written back.
		/// </summary>
		public void SetVertexColor(List<UIVertex> vertexList, int index, Color color)
		{
			UIVertex uiVertex = vertexList[index];
			uiVertex.color = color;
			vertexList[index] = uiVertex;
		}

		public abstract void ModifyVerticesWrapper(List<UIVertex> vertexList);
	}
}

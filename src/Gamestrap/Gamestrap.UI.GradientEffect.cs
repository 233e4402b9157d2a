/*
 * Tints a UI graphic with a vertical gradient between the top and bottom colours.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Gamestrap
{
	[AddComponentMenu("UI/Gamestrap UI/Gradient")]
	public class GradientEffect : GamestrapEffect
	{
		public Color top = Color.white;
		public Color bottom = Color.white;
		
		public override void ModifyVerticesWrapper(List<UIVertex> vertexList)
		{
			if(!IsActive() || vertexList.Count < 4)
			{
				return;
			}
			
			// A six-vertex stream is one quad drawn as two triangles. Colours are set by index
			// here and replace the vertex colour instead of multiplying it.
			if(vertexList.Count == 6)
			{
				SetVertexColor(vertexList, 0, bottom);
				SetVertexColor(vertexList, 1, top);
				SetVertexColor(vertexList, 2, top);
				SetVertexColor(vertexList, 3, top);
				SetVertexColor(vertexList, 4, bottom);
				SetVertexColor(vertexList, 5, bottom);
			}else{
				// Otherwise the first vertex gives the top and the last vertex gives the bottom.
				// With bottomY 0, topY 100 and a vertex at 25, the vertex colour is multiplied by
				// the colour a quarter of the way from bottom to top.
				float bottomY = vertexList[vertexList.Count - 1].position.y;
				float topY = vertexList[0].position.y;
				float uiElementHeight = topY - bottomY;

				for (int i = 0; i < vertexList.Count; i++) 
				{
					UIVertex uiVertex = vertexList[i];
					uiVertex.color = uiVertex.color * Color.Lerp(bottom, top, (uiVertex.position.y - bottomY) / uiElementHeight);
					vertexList[i] = uiVertex;
				}
			}
		}
	}
}

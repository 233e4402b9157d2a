/*
 * Adds a reflected copy of a UI graphic below it, tinted from top to bottom and optionally
 * squashed, skewed and shifted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace Gamestrap
{
	[AddComponentMenu("UI/Gamestrap UI/Mirror")]
	public class MirrorEffect : GamestrapEffect
	{
		public float scale = 1;
		public float skew  = 0;
		public Vector2 offset = Vector2.zero;
		public Color top = Color.white;
		public Color bottom = Color.white;
		
		public override void ModifyVerticesWrapper(List<UIVertex> vertexList)
		{
			if(!IsActive())
			{
				return;
			}

			ApplyMirror(vertexList, 0, vertexList.Count);
		}
		
		/// <summary>
		/// Each vertex is first appended unchanged, and the original in the list is then rewritten
		/// as its reflection. The first half becomes the mirror and the appended half keeps the
		/// source, with whole triangles kept in order.
		/// </summary>
		public void ApplyMirror (List<UIVertex> verts, int start, int end)
		{
			var count = verts.Count * 2;
			if (verts.Capacity < count) verts.Capacity = count;
			float minY = verts.Min(t => t.position.y);
			float yMax = verts.Max(t => t.position.y);
			float uiElementHeight = yMax - minY;
			
			for (int q = start; q < end; q++)
			{
				UIVertex tempVert = verts[q];
				verts.Add(tempVert);
				tempVert.color = tempVert.color * Color.Lerp(top, bottom, (tempVert.position.y - minY) / uiElementHeight);
				Vector3 b = tempVert.position;
				// Reflects about the lowest Y. With minY 0, y 40 and scale 0.5, the copy lands at
				// -20.
				b.y = (minY - (b.y - minY) * scale);
				b.x = Mathf.Lerp(b.x, b.x+skew, (tempVert.position.y - minY) / uiElementHeight);
				b += (Vector3)offset;
				tempVert.position = b;

				verts[q] = tempVert;
			}
		}
	}
}

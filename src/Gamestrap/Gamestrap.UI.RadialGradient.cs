/*
 * Tints a UI graphic toward centerColor around a point, fading to no change at radius.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Gamestrap
{
	[AddComponentMenu("UI/Gamestrap UI/Directional Gradient")]
	public class RadialGradientEffect : GamestrapEffect
	{
		public Vector2 centerPosition = new Vector2();
		public Color centerColor = Color.white;
		public float radius = 0;
		
		public void OnDrawGizmos()
		{
			Gizmos.DrawSphere(transform.position + (Vector3)centerPosition, 2);
		}
		
		public override void ModifyVerticesWrapper(List<UIVertex> vertexList)
		{
			if(!IsActive() || vertexList.Count < 4)
			{
				return;
			}
			// A zero radius is replaced by 1 and kept in the field, so the division below always
			// has a non-zero divisor.
			if(radius == 0)
			{
				radius = 1;
			}

			for (int i = 0; i < vertexList.Count; i++) 
			{
				UIVertex uiVertex = vertexList[i];
				// With radius 50, a vertex 25 units from the centre gets the colour halfway
				// between centerColor and white. At 50 or more it is multiplied by white and stays
				// unchanged.
				uiVertex.color = uiVertex.color * Color.Lerp(centerColor, Color.white, Mathf.Clamp01(((Vector2)uiVertex.position - centerPosition).magnitude/radius));
				vertexList[i] = uiVertex;
			}
		}
	}
}

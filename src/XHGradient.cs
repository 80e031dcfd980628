/*
 * Paints a horizontal gradient from LeftColor at the leftmost vertex to RightColor at the
 * rightmost, through the VertexHelper pipeline. ModifyMesh copies the vertices out as a
 * triangle-list stream and passes it to ApplyGradient to recolour. It then replaces the helper's
 * contents with that list. As in the vertical variant, an XTweenColor on the object drives
 * RightColor and an XTweenAlpha drives the alpha of both colours.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XHGradient : BaseMeshEffect
{
	[SerializeField]
	public Color32 RightColor = Color.white;

	[SerializeField]
	public Color32 LeftColor = Color.black;

	public override void ModifyMesh(VertexHelper verts)
	{
		if (IsActive())
		{
			List<UIVertex> list = new List<UIVertex>();
			verts.GetUIVertexStream(list);
			ApplyGradient(list);
			// Clearing first matters: without it, the recoloured triangles would be appended after
			// the original ones.
			verts.Clear();
			verts.AddUIVertexTriangleStream(list);
		}
	}

	public void ApplyGradient(List<UIVertex> verts)
	{
		// These overrides are stored back into the public fields, so later frames start from the
		// tweened values.
		if (GetComponent<XTweenColor>() != null)
		{
			RightColor = GetComponent<XTweenColor>().CurrentColor;
		}
		if (GetComponent<XTweenAlpha>() != null)
		{
			Color color = RightColor;
			color.a = GetComponent<XTweenAlpha>().CurrentAlpha;
			RightColor = color;
			color = LeftColor;
			color.a = GetComponent<XTweenAlpha>().CurrentAlpha;
			LeftColor = color;
		}
		if (!IsActive())
		{
			return;
		}
		int count = verts.Count;
		if (count == 0)
		{
			return;
		}
		float minX = verts[0].position.x;
		float maxX = verts[0].position.x;
		for (int i = 1; i < count; i++)
		{
			float x = verts[i].position.x;
			if (x > maxX)
			{
				maxX = x;
			}
			else if (x < minX)
			{
				minX = x;
			}
		}
		float width = maxX - minX;
		for (int j = 0; j < count; j++)
		{
			UIVertex vertex = verts[j];
			// Example: with minX -50 and maxX 50, a vertex at x 0 gets t = 0.5, midway between
			// LeftColor and RightColor.
			vertex.color = Color32.Lerp(LeftColor, RightColor, (vertex.position.x - minX) / width);
			verts[j] = vertex;
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XHGradient : BaseMeshEffect
{
	[SerializeField]
	public Color32 RightColor = Color.white;

	[SerializeField]
	public Color32 LeftColor = Color.black;

	/// <summary>
	/// The mesh is expanded to a triangle stream so that every vertex can be recoloured, then the
	/// mesh is rebuilt from that list.
	/// </summary>
	public override void ModifyMesh(VertexHelper verts)
	{
		if (IsActive())
		{
			List<UIVertex> list = new List<UIVertex>();
			verts.GetUIVertexStream(list);
			ApplyGradient(list);
			verts.Clear();
			verts.AddUIVertexTriangleStream(list);
		}
	}

	public void ApplyGradient(List<UIVertex> verts)
	{
		// The colour tween replaces RightColor. The alpha tween sets both ends' alpha. Both
		// overwrite the serialized values.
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
		// An empty list returns here before verts[0] is read.
		int count = verts.Count;
		if (count == 0)
		{
			return;
		}
		UIVertex uIVertex = verts[0];
		float num = uIVertex.position.x;
		UIVertex uIVertex2 = verts[0];
		float num2 = uIVertex2.position.x;
		for (int i = 1; i < count; i++)
		{
			UIVertex uIVertex3 = verts[i];
			float x = uIVertex3.position.x;
			if (x > num2)
			{
				num2 = x;
			}
			else if (x < num)
			{
				num = x;
			}
		}
		float num3 = num2 - num;
		for (int j = 0; j < count; j++)
		{
			UIVertex value = verts[j];
			Color32 color = LeftColor;
			Color32 color2 = RightColor;
			UIVertex uIVertex4 = verts[j];
			// Left is at the minimum x and Right at the maximum, e.g. x 0 between -50 and 50 gives
			// the midpoint colour.
			value.color = Color32.Lerp(color, color2, (uIVertex4.position.x - num) / num3);
			verts[j] = value;
		}
	}
}

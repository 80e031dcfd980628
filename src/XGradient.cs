/*
 * Paints a vertical two-colour gradient on a mesh. Each vertex colour is blended from BottomColor
 * at the lowest vertex to TopColor at the highest, by its height fraction. Before blending,
 * TopColor is taken from an XTweenColor on the same object, and the alpha of both colours from an
 * XTweenAlpha, when those components exist. The VertexHelper overload does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class XGradient : BaseMeshEffect
{
	[SerializeField]
	private Color32 TopColor = Color.white;

	[SerializeField]
	private Color32 BottomColor = Color.black;

	public override void ModifyMesh(Mesh mesh)
	{
		// The tween values are written into the serialized fields before the IsActive check, so
		// they persist even when the effect is inactive.
		if (GetComponent<XTweenColor>() != null)
		{
			TopColor = GetComponent<XTweenColor>().CurrentColor;
		}
		if (GetComponent<XTweenAlpha>() != null)
		{
			Color color = TopColor;
			color.a = GetComponent<XTweenAlpha>().CurrentAlpha;
			TopColor = color;
			color = BottomColor;
			color.a = GetComponent<XTweenAlpha>().CurrentAlpha;
			BottomColor = color;
		}
		if (!IsActive())
		{
			return;
		}
		Vector3[] vertices = mesh.vertices;
		int count = vertices.Length;
		if (count == 0)
		{
			return;
		}
		// Both bounds start at the first vertex, so the scan can begin at index 1.
		float minY = vertices[0].y;
		float maxY = vertices[0].y;
		for (int i = 1; i < count; i++)
		{
			float y = vertices[i].y;
			if (y > maxY)
			{
				maxY = y;
			}
			else if (y < minY)
			{
				minY = y;
			}
		}
		float height = maxY - minY;
		Color[] colors = mesh.colors;
		for (int j = 0; j < count; j++)
		{
			// Example: with minY 0 and maxY 40, a vertex at y 10 gets t = 0.25, a quarter of the
			// way from BottomColor to TopColor.
			colors[j] = Color32.Lerp(BottomColor, TopColor, (vertices[j].y - minY) / height);
		}
		mesh.colors = colors;
	}

	public override void ModifyMesh(VertexHelper verts)
	{
	}
}

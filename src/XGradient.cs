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
		// Tween components override the serialized colours and overwrite them, so their values win
		// on every rebuild.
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
		int num = vertices.Length;
		if (num == 0)
		{
			return;
		}
		// Min and max both start at the first vertex, which needs at least one vertex.
		float num2 = vertices[0].y;
		float num3 = vertices[0].y;
		for (int i = 1; i < num; i++)
		{
			float y = vertices[i].y;
			if (y > num3)
			{
				num3 = y;
			}
			else if (y < num2)
			{
				num2 = y;
			}
		}
		float num4 = num3 - num2;
		Color[] colors = mesh.colors;
		for (int j = 0; j < num; j++)
		{
			// Progress is 0 at the lowest vertex and 1 at the highest, e.g. y 10 between -10 and
			// 30 gives 0.5.
			colors[j] = Color32.Lerp(BottomColor, TopColor, (vertices[j].y - num2) / num4);
		}
		mesh.colors = colors;
	}

	public override void ModifyMesh(VertexHelper verts)
	{
	}
}

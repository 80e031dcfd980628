using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the colour of its Image, RawImage or Text from OriginColor to EndColor; f4 holds the
/// current colour, which the gradients read.
/// </summary>
public class XTweenColor : XTweener
{
	public Color OriginColor = Color.white;
	public Color EndColor = Color.white;
	public Color FromColor;
	public Color ToColor;
	[HideInInspector]
	public Color f4;

	public override void Initialize()
	{
		Graphic graphic = GetComponent<Graphic>();
		f4 = graphic != null ? graphic.color : OriginColor;
		FromColor = OriginColor;
		ToColor = EndColor;
	}

	public override void Apply(float a)
	{
		f4 = Color.Lerp(FromColor, ToColor, a);
		ApplyValue();
	}

	public override void ApplyValue()
	{
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
			graphic.color = f4;
	}

	public override void CaptureFrom()
	{
		FromColor = f4;
		ToColor = EndColor;
	}

	public override void CaptureTo()
	{
		FromColor = OriginColor;
		ToColor = f4;
	}
}

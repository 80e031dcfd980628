using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the colour of its Image, RawImage or Text from OriginColor to EndColor; CurrentColor
/// holds the current colour, which the gradients read.
/// </summary>
public class XTweenColor : XTweener
{
	public Color OriginColor = Color.white;
	public Color EndColor = Color.white;
	public Color FromColor;
	public Color ToColor;
	[HideInInspector]
	public Color CurrentColor;

	public override void Initialize()
	{
		Graphic graphic = GetComponent<Graphic>();
		CurrentColor = graphic != null ? graphic.color : OriginColor;
		FromColor = OriginColor;
		ToColor = EndColor;
	}

	public override void Apply(float factor)
	{
		CurrentColor = Color.Lerp(FromColor, ToColor, factor);
		ApplyValue();
	}

	public override void ApplyValue()
	{
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
			graphic.color = CurrentColor;
	}

	public override void CaptureFrom()
	{
		FromColor = CurrentColor;
		ToColor = EndColor;
	}

	public override void CaptureTo()
	{
		FromColor = OriginColor;
		ToColor = CurrentColor;
	}
}

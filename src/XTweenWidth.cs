/*
 * Animates a RectTransform's width (sizeDelta.x) for the XTweener base, which supplies the
 * curve-shaped factor to Apply. CaptureFrom prepares forward play from the current width to
 * TargetWidth. CaptureTo prepares reverse play, where the falling factor moves the width from its
 * current value back to InitialWidth.
 */
using UnityEngine;
using UnityEngine.UI;

public class XTweenWidth : XTweener
{
	public float FromWidth;

	public float TargetWidth;

	public float ToWidth;

	public float InitialWidth = 100f;

	[HideInInspector]
	public string Note;

	[HideInInspector]
	public float CurrentWidth;

	public override void Initialize()
	{
		// The current width is only recorded here; the first play still starts at InitialWidth.
		CurrentWidth = GetComponent<RectTransform>().sizeDelta.x;
		FromWidth = InitialWidth;
		ToWidth = TargetWidth;
	}

	public override void Apply(float factor)
	{
		// Mathf.Lerp clamps the factor to 0..1, so curve overshoot cannot push the width past
		// either endpoint.
		CurrentWidth = Mathf.Lerp(FromWidth, ToWidth, factor);
		ApplyValue();
	}

	public override void ApplyValue()
	{
		Vector2 sizeDelta = GetComponent<RectTransform>().sizeDelta;
		sizeDelta.x = CurrentWidth;
		GetComponent<RectTransform>().sizeDelta = sizeDelta;
	}

	public override void CaptureFrom()
	{
		FromWidth = CurrentWidth;
		ToWidth = TargetWidth;
	}

	public override void CaptureTo()
	{
		FromWidth = InitialWidth;
		ToWidth = CurrentWidth;
	}
}

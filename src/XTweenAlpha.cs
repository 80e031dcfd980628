/*
 * Fades the alpha of uGUI graphics. Initialize finds whether this object has an Image, RawImage or
 * Text, reads its current alpha and sets the fade range from OriginAlpha to EndAlpha. Apply blends
 * across that range by the factor it is given, and ApplyValue writes the result to the chosen
 * component and, if ApplyToChildren is set, to every graphic below it. Initialize must run before
 * ApplyValue so that ColorKey matches a component on this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class XTweenAlpha : XTweener
{
	public float OriginAlpha = 1f;
	public float EndAlpha;
	public bool ApplyToChildren = true;
	[HideInInspector]
	public string ColorKey;
	[HideInInspector]
	public float CurrentAlpha;
	public float FromAlpha;
	public float ToAlpha;
	public override void Initialize()
	{
		Image image = GetComponent<Image>();
		RawImage rawImage = GetComponent<RawImage>();
		Text text = GetComponent<Text>();
		if (image != null)
		{
			CurrentAlpha = image.color.a;
			// The key picks which component ApplyValue writes; the first match wins, so an object
			// with both Image and Text only fades the Image.
			ColorKey = Localization.TextTable.GetText96();
		}
		else if (rawImage != null)
		{
			CurrentAlpha = rawImage.color.a;
			ColorKey = Localization.TextTable.GetText97();
		}
		else if (text != null)
		{
			CurrentAlpha = text.color.a;
			ColorKey = Localization.TextTable.GetText98();
		}
		else
		{
			// No Image, RawImage or Text leaves ColorKey as it was, so ApplyValue skips the root
			// and only children can change.
			CurrentAlpha = 1;
		}
		FromAlpha = OriginAlpha;
		ToAlpha = EndAlpha;
	}
	public override void Apply(float factor)
	{
		// Mathf.Lerp clamps factor to 0..1; for example, From 1, To 0 and factor 0.25 give 0.75.
		CurrentAlpha = Mathf.Lerp(FromAlpha, ToAlpha, factor);
		ApplyValue();
	}
	public override void ApplyValue()
	{
		// Each write keeps the graphic's own RGB and replaces only the alpha.
		Color c = Color.white;
		if (ColorKey == Localization.TextTable.GetText98())
		{
			c = GetComponent<Text>().color;
			c.a = CurrentAlpha;
			GetComponent<Text>().color = c;
		}
		else if (ColorKey == Localization.TextTable.GetText96())
		{
			c = GetComponent<Image>().color;
			c.a = CurrentAlpha;
			GetComponent<Image>().color = c;
		}
		else if (ColorKey == Localization.TextTable.GetText97())
		{
			c = GetComponent<RawImage>().color;
			c.a = CurrentAlpha;
			GetComponent<RawImage>().color = c;
		}
		if (ApplyToChildren == false)
			return;
		// Without includeInactive, GetComponentsInChildren skips inactive objects and includes
		// this object, so the root graphic is written a second time here.
		Image[] imageList = GetComponentsInChildren<Image>();
		RawImage[] rawImageList = GetComponentsInChildren<RawImage>();
		Text[] textList = GetComponentsInChildren<Text>();
		for (int i = 0; i < imageList.Length; i++)
		{
			c = imageList[i].color;
			c.a = CurrentAlpha;
			imageList[i].color = c;
		}
		for (int i = 0; i < rawImageList.Length; i++)
		{
			c = rawImageList[i].color;
			c.a = CurrentAlpha;
			rawImageList[i].color = c;
		}
		for (int i = 0; i < textList.Length; i++)
		{
			c = textList[i].color;
			c.a = CurrentAlpha;
			textList[i].color = c;
		}
	}
	public override void CaptureFrom()
	{
		// Restarts the fade from the alpha now shown, for example 0.4 partway through a fade, and
		// runs toward EndAlpha.
		FromAlpha = CurrentAlpha;
		ToAlpha = EndAlpha;
	}
	public override void CaptureTo()
	{
		// Runs from OriginAlpha toward the alpha now shown.
		FromAlpha = OriginAlpha;
		ToAlpha = CurrentAlpha;
	}
}

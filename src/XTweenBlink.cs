/*
 * Blinks uGUI graphics by switching their enabled flag on a timed on/off cycle. Initialize reads
 * the starting visibility and sets Duration to one full cycle. Apply ignores its factor and counts
 * down real time through the visible or hidden phase; when a phase ends it flips IsVisible, resets
 * Elapsed and calls ApplyValue. A negative RepeatCount blinks forever, and a count of zero or more
 * stops the blink with Pause.
 */
using UnityEngine;
using UnityEngine.UI;
public class XTweenBlink : XTweener
{
	public float OnDuration = 0.5f;
	public float OffDuration = 0.75f;
	public int RepeatCount = -1;
	public bool ApplyToChildren = true;
	public bool EndHidden;
	[HideInInspector]
	public string ColorKey;
	[HideInInspector]
	public bool IsVisible;

	/// <summary>
	/// Seconds left in the current visible and hidden phases, and how many hides remain before the
	/// blink stops.
	/// </summary>
	float _on;
	float _off;
	int _limit;
	public override void Initialize()
	{
		Image image = GetComponent<Image>();
		RawImage rawImage = GetComponent<RawImage>();
		Text text = GetComponent<Text>();
		if (image != null)
		{
			IsVisible = image.enabled;
			ColorKey = Localization.TextTable.GetText96();
		}
		else if (rawImage != null)
		{
			IsVisible = rawImage.enabled;
			ColorKey = Localization.TextTable.GetText97();
		}
		else if (text != null)
		{
			IsVisible = text.enabled;
			ColorKey = Localization.TextTable.GetText98();
		}

		// When no Image, RawImage or Text is found, ColorKey and IsVisible keep their earlier
		// values.
		_on = OnDuration;
		_off = OffDuration;
		// The defaults give a cycle of 0.5 + 0.75 = 1.25 seconds.
		Duration = OnDuration + OffDuration;
		_limit = RepeatCount;
	}
	public override void Apply(float factor)
	{
		if(IsVisible == true)
		{
			// Unscaled time keeps the blink running when Time.timeScale is 0.
			_on -= Time.unscaledDeltaTime;
			if(_on <= 0)
			{
				IsVisible = false;
				// With RepeatCount 2 and the graphic visible at the start, the first hide takes
				// the count to 1 and the second takes it to 0. At the end of the next hidden phase
				// the zero check in the other branch sets the final visibility and pauses.
				if (_limit == 0)
				{
					IsVisible = true;
					if (EndHidden == true)
					{
						IsVisible = false;
					}
					Pause();
				}
				else if (_limit > 0)
				{
					_limit -= 1;
				}
				_on = OnDuration;
				Elapsed = 0f;
				ApplyValue();
				return;
			}
		}
		else{
			_off -= Time.unscaledDeltaTime;
			if(_off <= 0)
			{
				IsVisible = true;
				if (_limit == 0)
				{
					if (EndHidden == true)
					{
						IsVisible = false;
					}
					Pause();
				}
				_off = OffDuration;
				Elapsed = 0f;
				ApplyValue();
				return;
			}
		}
	}
	public override void ApplyValue()
	{
		// The root component is set once here and once more below.
		if (ApplyToChildren == true)
		{
			Image[] imageList = GetComponentsInChildren<Image>();
			RawImage[] rawImageList = GetComponentsInChildren<RawImage>();
			Text[] textList = GetComponentsInChildren<Text>();
			for (int i = 0; i < imageList.Length; i++)
			{
				imageList[i].enabled = IsVisible;
			}
			for (int i = 0; i < rawImageList.Length; i++)
			{
				rawImageList[i].enabled = IsVisible;
			}
			for (int i = 0; i < textList.Length; i++)
			{
				textList[i].enabled = IsVisible;
			}
		}
		if (ColorKey == Localization.TextTable.GetText98())
		{
			GetComponent<Text>().enabled = IsVisible;
		}
		else if (ColorKey == Localization.TextTable.GetText96())
		{
			GetComponent<Image>().enabled = IsVisible;
		}
		else if (ColorKey == Localization.TextTable.GetText97())
		{
			GetComponent<RawImage>().enabled = IsVisible;
		}
	}
	public override void CaptureFrom()
	{
		// After the current phase ends, every later visible phase lasts only one Apply, because
		// _on is refilled from this value. CaptureTo does the same for hidden phases.
		OnDuration = 0;
	}
	public override void CaptureTo()
	{
		OffDuration = 0;
	}
}

/*
 * Checks the tween, blink, gradient and localisation components by running frames and reading
 * colours, widths, visibility and sprites back. Width builds a bar that tweens from 100 to 200,
 * and WidthOf reads it. The gradient effects are driven by calling ModifyMesh directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InterfaceTests : Scene
{
	static XTweenWidth Width(XTweener.Style mode)
	{
		XTweenWidth tween = Make("Bar", null, typeof(RectTransform), typeof(XTweenWidth)).GetComponent<XTweenWidth>();
		tween.InitialWidth = 100f;
		tween.TargetWidth = 200f;
		tween.Mode = mode;
		return tween;
	}

	static float WidthOf(XTweener tween)
	{
		return tween.GetComponent<RectTransform>().sizeDelta.x;
	}

	[Fact]
	public void AFadeWaitsItsDelayThenFadesItselfAndItsChildrenAlongTheCurve()
	{
		GameObject panel = Make("Panel", null, typeof(Image), typeof(XTweenAlpha));
		Text label = Make("Label", panel, typeof(Text)).GetComponent<Text>();
		XTweenAlpha fade = panel.GetComponent<XTweenAlpha>();
		fade.Delay = 0.2f;
		fade.EndAlpha = 0f;

		// 0.1 s is still inside the 0.2 s delay, so alpha is 1. At 0.7 s, 0.5 s past the delay,
		// panel and label are both expected near 0.5.
		Run(0.1f);
		Assert.Equal(1f, panel.GetComponent<Image>().color.a);
		Run(0.6f);
		Assert.Equal(0.5f, panel.GetComponent<Image>().color.a, 1);
		Assert.Equal(0.5f, label.color.a, 1);
		// By 1.3 s the fade ends at exactly 0 and has disabled itself.
		Run(0.6f);
		Assert.Equal(0f, label.color.a);
		Assert.False(fade.enabled);
	}

	[Fact]
	public void AReverseFromTheMiddleOfAFadeGoesBackFromWhereItIsToTheOrigin()
	{
		RawImage picture = Make("Picture", null, typeof(RawImage), typeof(XTweenAlpha)).GetComponent<RawImage>();
		XTweenAlpha fade = picture.GetComponent<XTweenAlpha>();
		fade.EndAlpha = 0f;
		Run(0.5f);
		Assert.Equal(0.5f, picture.color.a, 1);

		// The reverse starts from the current 0.5, not from the end. 0.3 s later alpha lies in
		// 0.6–0.7, and 0.8 s after that it is back at 1.
		fade.PlayReverse();
		Run(0.3f);
		Assert.InRange(picture.color.a, 0.6f, 0.7f);
		Run(0.8f);
		Assert.Equal(1f, picture.color.a);
	}

	[Fact]
	public void TheWidthTweenRunsToItsTargetWidthAndEachPlayStyleEndsAsItsNameSays()
	{
		XTweenWidth once = Width(XTweener.Style.Once);
		XTweenWidth loop = Width(XTweener.Style.Loop);
		XTweenWidth pingPong = Width(XTweener.Style.PingPong);
		// At 1.1 s, Once sits at 200, disabled, with height 100 untouched. Loop has restarted near
		// 100, and PingPong is coming back down from 200.
		Run(1.1f);
		Assert.Equal(200f, WidthOf(once));
		Assert.Equal(100f, once.GetComponent<RectTransform>().sizeDelta.y);
		Assert.False(once.enabled);
		Assert.InRange(WidthOf(loop), 100f, 115f);
		Assert.InRange(WidthOf(pingPong), 185f, 200f);
		Run(0.2f);
		Assert.InRange(WidthOf(pingPong), 165f, 185f);
	}

	[Fact]
	public void PauseSampleAtResumeToggleAndResetAndPlayControlAPlayingTween()
	{
		XTweenWidth tween = Width(XTweener.Style.Loop);
		Run(0.5f);
		Assert.Equal(150f, WidthOf(tween), 0);
		tween.Pause();
		Run(0.2f);
		Assert.Equal(150f, WidthOf(tween), 0);
		// While paused, SampleAt(0.25) shows 125, which is 100 plus a quarter of 100, and holds
		// it.
		tween.SampleAt(0.25f);
		Run(0.2f);
		Assert.Equal(125f, WidthOf(tween));

		tween.Resume();
		Run(0.2f);
		// 170–185 lies 0.2 s past the paused 150, not past the sampled 125.
		Assert.InRange(WidthOf(tween), 170f, 185f);
		// Toggle turns the direction, so half a second later the width is down in 130–145.
		tween.Toggle();
		Run(0.5f);
		Assert.InRange(WidthOf(tween), 130f, 145f);
		tween.ResetAndPlay();
		Run(0.5f);
		Assert.InRange(WidthOf(tween), 160f, 175f);
	}

	[Fact]
	public void ABlinkShowsAndHidesForItsRepeatsThenEndsHiddenWhenAsked()
	{
		GameObject icon = Make("Icon", null, typeof(Image), typeof(XTweenBlink));
		Image dot = Make("Dot", icon, typeof(Image)).GetComponent<Image>();
		XTweenBlink blink = icon.GetComponent<XTweenBlink>();
		// One cycle is 0.2 s on and 0.3 s off, so two repeats end at 1.0 s.
		blink.OnDuration = 0.2f;
		blink.OffDuration = 0.3f;
		blink.RepeatCount = 2;
		blink.EndHidden = true;

		List<bool> seen = new List<bool>();
		// Reads at 0.1, 0.35, 0.6, 0.85 and 1.2 s give on, off, on, off, then hidden, because
		// EndHidden is set; the child dot matches each read.
		foreach (float wait in new[] { 0.1f, 0.25f, 0.25f, 0.25f, 0.35f })
		{
			Run(wait);
			seen.Add(icon.GetComponent<Image>().enabled);
			Assert.Equal(seen[seen.Count - 1], dot.enabled);
		}
		Assert.Equal(new[] { true, false, true, false, false }, seen);
		Assert.False(blink.IsPlaying);
	}

	[Fact]
	public void AColourTweenColoursItsTextAndAVerticalGradientTakesItAsItsTop()
	{
		GameObject title = Make("Title", null, typeof(Text), typeof(XTweenColor), typeof(XGradient));
		XTweenColor tween = title.GetComponent<XTweenColor>();
		tween.OriginColor = new Color(1f, 0f, 0f);
		tween.EndColor = new Color(0f, 0f, 1f);
		Run(0.5f);
		Assert.Equal(0.5f, title.GetComponent<Text>().color.b, 1);
		Run(0.6f);
		Assert.Equal(new Color(0f, 0f, 1f), tween.CurrentColor);
		Assert.Equal(tween.CurrentColor, title.GetComponent<Text>().color);

		// Vertices at y 10, -10 and 0: the top takes the tween's blue, the bottom black, and the
		// middle is halfway, with blue near 0.5.
		Mesh mesh = new Mesh { vertices = new[] { new Vector3(0f, 10f, 0f), new Vector3(0f, -10f, 0f), new Vector3(5f, 0f, 0f) } };
		title.GetComponent<XGradient>().ModifyMesh(mesh);
		Assert.Equal(new Color(0f, 0f, 1f), mesh.colors[0]);
		Assert.Equal(Color.black, mesh.colors[1]);
		Assert.Equal(0.5f, mesh.colors[2].b, 1);
	}

	[Fact]
	public void AHorizontalGradientRunsLeftToRightWithBothEndsAtTheFadesAlpha()
	{
		GameObject bar = Make("Bar", null, typeof(Image), typeof(XTweenAlpha), typeof(XHGradient));
		bar.GetComponent<XTweenAlpha>().EndAlpha = 0f;
		XHGradient gradient = bar.GetComponent<XHGradient>();
		gradient.LeftColor = new Color(1f, 0f, 0f);
		gradient.RightColor = new Color(0f, 1f, 0f);
		Run(0.5f);

		VertexHelper helper = new VertexHelper();
		// x 50 is the right end, -50 the left and 0 the middle; each colour carries the fade's
		// current alpha.
		float[] xs = { 50f, -50f, 0f };
		helper.AddUIVertexTriangleStream(new List<UIVertex>(System.Array.ConvertAll(xs, x => new UIVertex { position = new Vector3(x, 0f, 0f) })));
		gradient.ModifyMesh(helper);
		List<UIVertex> coloured = new List<UIVertex>();
		helper.GetUIVertexStream(coloured);
		float alpha = bar.GetComponent<XTweenAlpha>().CurrentAlpha;
		Assert.Equal(0.5f, alpha, 1);
		// The colours are compared as Color32 because UIVertex stores byte colours.
		Assert.Equal((Color32)new Color(0f, 1f, 0f, alpha), coloured[0].color);
		Assert.Equal((Color32)new Color(1f, 0f, 0f, alpha), coloured[1].color);
		Assert.Equal((Color32)new Color(0.5f, 0.5f, 0f, alpha), coloured[2].color);
	}

	/// <summary>
	/// The component is added while the object is inactive, so LocalizationKey is set before it is
	/// enabled.
	/// </summary>
	static GameObject Localized(string key, System.Type graphic)
	{
		GameObject obj = Make(key, null, graphic);
		obj.SetActive(false);
		obj.AddComponent<XLocalize>().LocalizationKey = key;
		obj.SetActive(true);
		return obj;
	}

	[Fact]
	public void LocalizeGivesTextsTheirValueAndPicturesTheirFileAndShowsAMissingKeyItself()
	{
		Assert.Equal("Hello", Localized("greeting", typeof(Text)).GetComponent<Text>().text);
		// An unknown key is shown as itself; a key with no picture leaves the Image's sprite null.
		Assert.Equal("missing.key", Localized("missing.key", typeof(Text)).GetComponent<Text>().text);
		Assert.Equal("blank", Localized("flag", typeof(Image)).GetComponent<Image>().sprite.name);
		Assert.NotNull(Localized("flag", typeof(RawImage)).GetComponent<RawImage>().texture);
		Assert.Null(Localized("no.picture", typeof(Image)).GetComponent<Image>().sprite);
	}
}

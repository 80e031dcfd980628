/*
 * Checks page navigation, asset lookup and audio, saved preferences and the button behaviours.
 * Pages and buttons are built in code, and taps call OnPointerClick with one shared empty event.
 * Saved values are read back from the PlayerPrefs file through SavedPrefs.
 */
using System;
using System.IO;
using Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// One empty event serves every tap; none of these handlers is given a position.
	/// </summary>
	static readonly PointerEventData tap = new PointerEventData();

	static NavigationObject Page(string name, bool shown)
	{
		NavigationObject page = Make(name).AddComponent<NavigationObject>();
		page.ObjectName = name;
		page.gameObject.SetActive(shown);
		return page;
	}

	static NGotoObject Button(NavigationObject page, string from, string to)
	{
		NGotoObject button = Make("Button", page.gameObject).AddComponent<NGotoObject>();
		button.FromName = from;
		button.ToName = to;
		return button;
	}

	static AssetManager Assets(params AssetManager.AssetAudio[] audios)
	{
		AssetManager manager = Make("Assets").AddComponent<AssetManager>();
		// Empty arrays stand in for the lists a case leaves unfilled; only the audio entries come
		// from the caller.
		manager.Assets = new AssetManager.Asset[0];
		manager.AssetMaterials = new AssetManager.AssetMaterial[0];
		manager.AssetAudios = audios;
		return manager;
	}

	[Fact]
	public void TapsOpenPagesWithAClickAndBackReturnsToThePreviousPage()
	{
		// After a page change, an object named Audio is expected to be playing this click entry.
		Assets(new AssetManager.AssetAudio { Key = "admin/gui_click", Clips = new[] { new AudioClip { length = 0.1f } } });
		Make("Menu").AddComponent<NavigationManager>();
		NavigationObject page1 = Page("page1", true);
		NavigationObject page2 = Page("page2", false);
		NavigationObject page3 = Page("page3", false);
		NGotoObject toPage2 = Button(page1, "", "page2");
		NGotoObject toPage3 = Button(page2, "", "page3");
		NGotoObject back = Button(page3, "", "");
		// One step lets the manager pick up the pages; page1 is the only one shown, so it becomes
		// current.
		EngineLoop.Step(0.02f);
		Assert.Same(page1, NavigationManager.CurrentObject);
		Assert.Same(page3, NavigationManager.FindObject("page3"));

		toPage2.OnPointerClick(tap);
		Assert.True(page2.gameObject.activeSelf);
		Assert.False(page1.gameObject.activeSelf);
		Assert.Same(page1, page2.PreviousObject);
		Assert.True(GameObject.Find("Audio").GetComponent<AudioSource>().isPlaying);

		toPage3.OnPointerClick(tap);
		// back has an empty ToName and returns to the page that opened page3, so page2 is shown
		// and current again.
		back.OnPointerClick(tap);
		Assert.Same(page2, NavigationManager.CurrentObject);
		Assert.True(page2.gameObject.activeSelf);
		Assert.False(page3.gameObject.activeSelf);
	}

	[Fact]
	public void AToNameThatNamesNoPageHidesTheCurrentOneAndLeavesNoneCurrent()
	{
		Make("Menu").AddComponent<NavigationManager>();
		NavigationObject page1 = Page("page1", true);
		// ToName matches no page, so the click hides page1 and leaves no page current.
		NGotoObject broken = Button(Page("other", true), "none", "nowhere");
		EngineLoop.Step(0.02f);

		broken.OnPointerClick(tap);
		Assert.False(page1.gameObject.activeSelf);
		Assert.Null(NavigationManager.CurrentObject);
	}

	[Fact]
	public void NamedAssetsSpawnGiveMaterialsAndPlayAudioThatIsGoneAfterTheClip()
	{
		AssetManager manager = Assets(new AssetManager.AssetAudio { Key = "test/horn", Clips = new[] { new AudioClip { length = 0.5f } } });
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		Material paint = new Material();
		// The prefab sits under an inactive parent, yet its spawned copy must be active at the
		// given position.
		manager.Assets = new[] { new AssetManager.Asset { Key = "test/crate", Prefab = Make("Crate", prefabs) } };
		manager.AssetMaterials = new[] { new AssetManager.AssetMaterial { Key = "test/paint", Material = paint } };
		EngineLoop.Step(0.02f);

		GameObject crate = AssetManager.SpawnAsset("test/crate", new Vector3(1f, 2f, 3f));
		Assert.Equal("Crate(Clone)", crate.name);
		Assert.True(crate.activeInHierarchy);
		Assert.Equal(3f, crate.transform.position.z);
		Assert.Same(paint, AssetManager.GetMaterial("test/paint"));

		GameObject sound = AssetManager.PlayAudio("test/horn", new Vector3(5f, 0f, 0f));
		Assert.Equal(5f, sound.transform.position.x);
		Assert.Equal(0.5f, sound.GetComponent<AudioSource>().clip.length);
		// The 0.5 s clip's object still exists at 0.4 s and is destroyed by 0.6 s.
		Run(0.4f);
		Assert.True(sound);
		Run(0.2f);
		Assert.False(sound);

		// Unknown keys give null from all three lookups.
		Assert.Null(AssetManager.SpawnAsset("test/none"));
		Assert.Null(AssetManager.GetMaterial("test/none"));
		Assert.Null(AssetManager.PlayAudio("test/none"));
	}

	[Fact]
	public void ALoopingAudioEntryPlaysItsClipsInTurnAndWrapsRound()
	{
		AudioClip[] clips = { new AudioClip { length = 1f }, new AudioClip { length = 1f }, new AudioClip { length = 1f } };
		Assets(new AssetManager.AssetAudio { Key = "test/engine", Loop = true, Clips = clips });
		EngineLoop.Step(0.02f);

		// With Loop set, each play takes the next clip: 0, 1, 2, then wraps to 0.
		foreach (int expected in new[] { 0, 1, 2, 0 })
			Assert.Same(clips[expected], AssetManager.PlayAudio("test/engine").GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void ARememberedSliderLoadsItsValueAndSavesEachChange()
	{
		// The value is stored before the slider exists, so the first step loads 0.25 into it.
		PlayerPrefs.SetFloat("test.volume", 0.25f);
		Slider slider = Make("Volume").AddComponent<Slider>();
		slider.gameObject.AddComponent<PrefsSlider>().PrefKey = "test.volume";
		EngineLoop.Step(0.02f);
		Assert.Equal(0.25f, slider.value);

		// The setter fires onValueChanged only on a change; the new value must reach disk as key,
		// tab, value.
		slider.value = 0.75f;
		Assert.Contains("test.volume\t0.75", SavedPrefs());
	}

	[Fact]
	public void TheSavedQualityLevelIsAppliedAtLoadAndAMovedSliderSetsAndSavesIt()
	{
		// Level 3, stored under the key from TextTable.GetText62, is applied at the first step.
		PlayerPrefs.SetInt(TextTable.GetText62(), 3);
		Slider slider = Make("Quality").AddComponent<Slider>();
		slider.gameObject.AddComponent<QualitySlider>();
		EngineLoop.Step(0.02f);
		Assert.Equal(3, QualitySettings.GetQualityLevel());

		slider.value = 1f;
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Contains(TextTable.GetText62() + "\t1", SavedPrefs());
	}

	[Fact]
	public void TheSavedScaleFactorScalesTheReferenceResolutionAndOneLeavesIt()
	{
		// A factor of 1.5 scales the default 800 × 600 to 1200 × 900; the second canvas, with
		// factor 1, keeps 800.
		PlayerPrefs.SetFloat(TextTable.GetText74(), 1.5f);
		CanvasScaler scaled = Make("Canvas", null, typeof(Canvas), typeof(CanvasScaler), typeof(ScaleCanvas)).GetComponent<CanvasScaler>();
		EngineLoop.Step(0.02f);
		Assert.Equal(1200f, scaled.referenceResolution.x);
		Assert.Equal(900f, scaled.referenceResolution.y);

		PlayerPrefs.SetFloat(TextTable.GetText74(), 1f);
		CanvasScaler unscaled = Make("Canvas", null, typeof(Canvas), typeof(CanvasScaler), typeof(ScaleCanvas)).GetComponent<CanvasScaler>();
		EngineLoop.Step(0.02f);
		Assert.Equal(800f, unscaled.referenceResolution.x);
	}

	[Fact]
	public void APreferenceButtonStoresItsValueOnDiskWhenTapped()
	{
		SetPrefOnDown button = Make("Language").AddComponent<SetPrefOnDown>();
		button.PrefKey = "test.language";
		button.PrefValue = "de";
		// With SaveOnClick set, the tap writes the value to disk at once.
		button.SaveOnClick = true;

		button.OnPointerClick(tap);
		Assert.Contains("test.language\tde", SavedPrefs());
	}

	[Fact]
	public void TheStoreLinkOpensTheStoreAddressWithTheButtonsSuffix()
	{
		RateApp rate = Make("Rate").AddComponent<RateApp>();
		rate.StoreUrlSuffix = "id42";
		// The opened address appears on the console, so output is captured and restored in
		// finally. It must be the text from TextTable.GetText73 followed by the suffix.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			rate.OnPointerClick(tap);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("OpenURL: " + TextTable.GetText73() + "id42", output.ToString());
	}

	[Fact]
	public void APaintButtonHandsTheColourItsImageHadAtStartToItsHandler()
	{
		object received = null;
		// The handler registered under GuiCallName receives the click's first argument.
		GameGUI.RegisterP("test.paint", args => received = args[0]);
		Image image = Make("Red").AddComponent<Image>();
		image.color = new Color(1f, 0f, 0f);
		PaintButton button = image.gameObject.AddComponent<PaintButton>();
		button.GuiCallName = "test.paint";
		EngineLoop.Step(0.02f);
		// The image turns black after start, yet the click must pass red, the colour it had at
		// start.
		image.color = Color.black;

		button.OnPointerClick(tap);
		Assert.Equal(new Color(1f, 0f, 0f), received);
	}
}

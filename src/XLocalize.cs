/*
 * Fills a UI element with localized content on Awake. Checked in order, a Text gets a string, an
 * Image gets a sprite and a RawImage gets a texture; only the first component found is set. Images
 * resolve a folder through a fixed TextTable key and load the Resources asset at folder plus the
 * value looked up for LocalizationKey.
 */
using UnityEngine;
using UnityEngine.UI;

public class XLocalize : MonoBehaviour
{
	public string LocalizationKey;

	[HideInInspector]
	public string ResourceFolder;

	private void Awake()
	{
		Localize();
	}

	private void Start()
	{
	}

	public void Localize()
	{
		if (GetComponent<Text>() != null)
		{
			base.GetComponent<Text>().text = XLocalization.GetValue(base.gameObject, LocalizationKey);
		}
		else if (GetComponent<Image>() != null)
		{
			// ResourceFolder is overwritten on every call. The asset path is a plain
			// concatenation, so folder "Flags/" with value "en" loads "Flags/en".
			ResourceFolder = XLocalization.GetValue(base.gameObject, Localization.TextTable.GetText102());
			Sprite sprite = Resources.Load<Sprite>(ResourceFolder + XLocalization.GetValue(base.gameObject, LocalizationKey));
			GetComponent<Image>().sprite = sprite;
		}
		else if (GetComponent<RawImage>() != null)
		{
			ResourceFolder = XLocalization.GetValue(base.gameObject, Localization.TextTable.GetText102());
			Texture texture = Resources.Load<Texture>(ResourceFolder + XLocalization.GetValue(base.gameObject, LocalizationKey));
			GetComponent<RawImage>().texture = texture;
		}
	}
}

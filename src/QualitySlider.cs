using UnityEngine;

using UnityEngine.UI;


[RequireComponent(typeof(Slider))]
public class QualitySlider : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The listener is added before the value is set, so loading the stored level also applies
		// it; a stored level equal to the slider's value fires no change, so it is applied below.
		GetComponent<Slider> ().onValueChanged.AddListener (ApplyQuality);

		GetComponent<Slider>().value = PlayerPrefs.GetInt(Localization.TextTable.GetText62(), QualitySettings.GetQualityLevel());
		ApplyQuality (GetComponent<Slider> ().value);
	}



	public void ApplyQuality (float value)
	{
		// The slider value is truncated to a quality level index, so whole-number steps are
		// expected.
		QualitySettings.SetQualityLevel ((int)value);

		PlayerPrefs.SetInt (Localization.TextTable.GetText62(), (int)value);
		PlayerPrefs.Save ();
	}
}

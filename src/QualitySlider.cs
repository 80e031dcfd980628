using UnityEngine;

using UnityEngine.UI;


[RequireComponent(typeof(Slider))]
public class QualitySlider : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The listener is added before the value is set, so loading the stored level also applies
		// it.
		GetComponent<Slider> ().onValueChanged.AddListener (ApplyQuality);

		GetComponent<Slider>().value = (float)PlayerPrefs.GetInt(Localization.TextTable.GetText62(), QualitySettings.GetQualityLevel());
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

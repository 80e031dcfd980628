/*
 * Restores the slider from PlayerPrefs under PrefKey, with 1 as the default, then saves each later
 * change at once. The listener is added only after loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefsSlider : MonoBehaviour 
{
	public string PrefKey;

	// Use this for initialization
	void Start () 
	{
		GetComponent<Slider> ().value = PlayerPrefs.GetFloat (PrefKey, 1);

		//make event listener
		GetComponent<Slider> ().onValueChanged.AddListener (SaveSliderValue);
	}
	
	public void SaveSliderValue (float value)
	{
		PlayerPrefs.SetFloat (PrefKey, value);
		PlayerPrefs.Save ();
	}
}

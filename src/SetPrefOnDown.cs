/*
 * On each pointer click, stores PrefValue under PrefKey in PlayerPrefs, writing to disk only when
 * SaveOnClick is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetPrefOnDown : MonoBehaviour, IPointerClickHandler {

	public bool 	SaveOnClick;
	public string 	PrefKey;
	public string 	PrefValue;

	public void OnPointerClick(PointerEventData s) {
		PlayerPrefs.SetString(PrefKey, PrefValue);
		if(SaveOnClick) PlayerPrefs.Save();
	}
}

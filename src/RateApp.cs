/*
 * On click, opens the URL built from a text-table prefix followed by StoreUrlSuffix.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RateApp : MonoBehaviour, IPointerClickHandler
{
	public string StoreUrlSuffix;

	public void OnPointerClick (PointerEventData eventData)
	{
		Application.OpenURL (Localization.TextTable.GetText73() + StoreUrlSuffix);
	}
}

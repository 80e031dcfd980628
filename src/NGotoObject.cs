/*
 * Handles a click on a UI element to switch which navigation page is shown, playing a click sound
 * first. With both names empty it acts as a back button. Otherwise it shows the ToName page, hides
 * a source page and records that source so back can return to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NGotoObject : MonoBehaviour, IPointerClickHandler    // required interface when using the OnPointerClick method.
{
    public string FromName = string.Empty;
    public string ToName = string.Empty;

    public void OnPointerClick(PointerEventData eventData)
    {
        AssetManager.PlayAudio("admin/gui_click");
        // Back swaps the link: if B is current with A before it, B is hidden, A is shown, A's
        // previous becomes B and A becomes current, so a second back press returns to B.
        if (FromName == string.Empty && ToName == string.Empty)
        {
            Debug.Log("this button is back");
            if (NavigationManager.CurrentObject != null)
            {
                NavigationManager.CurrentObject.gameObject.SetActive(false);
                if (NavigationManager.CurrentObject.PreviousObject != null)
                {
                    NavigationManager.CurrentObject.PreviousObject.gameObject.SetActive(true);
                    NavigationManager.CurrentObject.PreviousObject.PreviousObject = NavigationManager.CurrentObject;
                    NavigationManager.CurrentObject = NavigationManager.CurrentObject.PreviousObject;
                }
            }
        }
        else
        {
            NavigationObject no1 = NavigationManager.FindObject(ToName);
            if (no1 != null)
            {
                no1.gameObject.SetActive(true);
                Debug.Log("set no1 is true:" + no1.name);
            }
            NavigationObject no2;
            // The source page is the nearest NavigationObject above this button, the current page
            // for "none", or a lookup by name.
            if (FromName == string.Empty)
            {
                no2 = GetComponentInParent<NavigationObject>();
            }
            else if (FromName == "none")
            {
                no2 = NavigationManager.CurrentObject;
            }
            else
                no2 = NavigationManager.FindObject(FromName);

            NavigationManager.CurrentObject = no1;
            if (no2 != null)
                no2.gameObject.SetActive(false);

            if (no1 != null)
                no1.PreviousObject = no2;
        }
    }
}

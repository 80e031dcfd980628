using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
[RequireComponent(typeof(Canvas))]
public class ScaleCanvas : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		float scaleFac = PlayerPrefs.GetFloat(Localization.TextTable.GetText74(), 1);

		// A factor of 1 leaves the reference resolution unchanged, so no work is needed.
		if (scaleFac != 1)
		{
			// A larger factor raises the reference resolution, which makes UI elements appear
			// smaller.
			GetComponent<CanvasScaler> ().referenceResolution *= scaleFac;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

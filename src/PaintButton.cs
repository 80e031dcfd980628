/*
 * On click, passes this object's Image color, read once in Start, to the GameGUI call named by
 * GuiCallName.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaintButton : MonoBehaviour, IPointerClickHandler 
{
	public string GuiCallName;
	private Color col;

	public void OnPointerClick (PointerEventData eventData)
	{		
		GameGUI.Call (GuiCallName, new object[]{col});
	}

	void Start()
	{
		col = GetComponent<Image> ().color;
	}
}

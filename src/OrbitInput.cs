/*
 * Turns drags on this UI element into two CrossInput axis values. Each drag step adds the pointer
 * movement, scaled by screen width, and every LateUpdate publishes the values and eases them back
 * toward zero. IsDragging lets other code see whether a drag is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OrbitInput : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public static bool IsDragging = false;

	private float valueX;
	private float valueY;

	private string axisX = Localization.TextTable.GetText30();	
	private string axisY = Localization.TextTable.GetText31();

	private float ratio = 1f;

	private bool isDraging;
	private Vector2 lastPos;

	void Start()
	{
		// At 1280 pixels wide the ratio is 0.03 and at 640 it is 0.06, so the same fraction of the
		// screen gives the same axis change.
		ratio = 1280f / Screen.width * 0.03f;
	}

	void LateUpdate()
	{
		CrossInput.SetAxis(axisX, valueX);
		CrossInput.SetAxis(axisY, valueY);

		// Each axis value eases toward zero every frame, so the camera keeps turning briefly after
		// the finger stops.
		valueX = Mathf.Lerp (valueX, 0, Time.deltaTime * 11);
		valueY = Mathf.Lerp (valueY, 0, Time.deltaTime * 11);
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		lastPos = eventData.position;
		isDraging = true;
		IsDragging = true;
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (isDraging)
		{
			valueX += (eventData.position.x - lastPos.x) * ratio;
			valueY += (eventData.position.y - lastPos.y) * ratio;		
			lastPos = eventData.position;
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		IsDragging = false;
	}
}

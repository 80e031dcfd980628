/*
 * Turns a drag on an on-screen pad into two axis values for CrossInput. The pad follows the
 * pointer within a square of half-width maxOffset around a recorded origin and tilts up to 10
 * degrees. On release only the horizontal position, first axis and tilt reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using Localization;


public class YokePad : MonoBehaviour, IDragHandler, IEndDragHandler {
	public float maxOffset;

	public Vector2 originPosition;

	Vector3 newAngle;

	float referenceMaxOffset;

	void Awake () {
		// Keeps the inspector value so each enable rescales from it instead of compounding.
		referenceMaxOffset = maxOffset;
	}

	void OnEnable () {

		// Scales the limit set for a 1280-wide screen: 100 becomes 150 on a 1920-wide screen.
		maxOffset = referenceMaxOffset * (Screen.width / 1280f);

		StartCoroutine (RecordOrigin ());

	}



	IEnumerator RecordOrigin (){

		// The position is read only after two frame ends, so drags before then measure from the
		// previous origin.
		yield return new WaitForEndOfFrame ();


		yield return new WaitForEndOfFrame ();

		originPosition = new Vector2 (transform.position.x, transform.position.y);

		Debug.Log (TextTable.GetText56 () + originPosition);
	}

	void Update () {

	}

	public void OnDrag (PointerEventData eventData){

		Vector2 direction = eventData.position - originPosition;

		float clampedX = Mathf.Clamp (direction.x, -maxOffset, maxOffset);
		float clampedY = Mathf.Clamp (direction.y, -maxOffset, maxOffset);

		direction.x = originPosition.x + clampedX;
		direction.y = originPosition.y + clampedY;

		transform.position = direction;

		// With maxOffset 150 and a drag 300 px right, clampedX is 150, X is 1 and the tilt is -10
		// degrees.
		float X = clampedX / maxOffset;
		float Y = clampedY / maxOffset;

		CrossInput.SetAxis(TextTable.GetText05 (), X);
		CrossInput.SetAxis(TextTable.GetText103 (), Y);

		newAngle = transform.localEulerAngles;
		newAngle.z = (X*(-10));
		transform.localEulerAngles = newAngle ;

	}

	public void OnEndDrag (PointerEventData eventData)
	{

		// Only x returns to the origin, so the vertical offset and axis stay as last dragged.
		newAngle = transform.position;
		newAngle.x = originPosition.x;
		transform.position = newAngle;

		CrossInput.SetAxis(TextTable.GetText05 (), 0);

		newAngle = transform.localEulerAngles;
		newAngle.z = 0;
		transform.localEulerAngles = newAngle;
	}
}

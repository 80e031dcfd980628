using UnityEngine;

public class StarterCam : MonoBehaviour
{
	public Transform Target;	// The position that that camera will be following.
	private float curX ;		// The direction in which the mouse's X coordinate is moving.
	private float curY ;		// The direction in which the mouse's Y coordinate is moving.
	private float distance;			// The distance the camera's going to be from the target.

	// Use this for initialization
	void Start ()
	{
		// Start measures distance from the player's position here, so that player must already
		// exist.
		Target = GameManager.GetPlayer ().transform;
		Vector3 angles = transform.eulerAngles;
		curX = angles.y;
		curY = angles.x;
		distance = Vector3.Distance (transform.position, Target.position);
	}



	void LateUpdate ()
	{
		UpdateCameraPos ();

	}

	void UpdateCameraPos (){

		if (Target == null) {
			Target = GameManager.GetPlayer ().transform;
		}

		curX += CrossInput.GetAxis(Localization.TextTable.GetText30()) * 2.0f;
		curY -= CrossInput.GetAxis(Localization.TextTable.GetText31()) * 2.0f;

		// Vertical angle is held between 10 and 50 degrees after input so the camera cannot flip
		// over or drop below the target.
		curY = Mathf.Clamp (curY, 10, 50);


		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (curY, curX, 0), Time.deltaTime * 4);
		// Position is derived from the current smoothed rotation, so the orbit eases along with
		// the turn; distance stays as measured in Start and never changes.
		transform.position = Target.position + transform.rotation * new Vector3 (0, 0, -distance);
	
	}
}

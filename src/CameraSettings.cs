using UnityEngine;

public class CameraSettings : MonoBehaviour
{
	// The camera waypoints that VelocityFollow steps through.
	public Transform[] Waypoints;
}

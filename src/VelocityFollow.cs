/*
 * Moves a camera rig to follow a target transform and its Rigidbody, or parks the child camera on
 * a series of waypoints. Start finds the pivot, the camera and the camera's resting local pose,
 * falling back to the player as target. CycleWaypoint, registered with GameGUI in Awake, steps
 * through the target's waypoints. LateUpdate either copies the current waypoint's pose or eases
 * the pivot offset, heading and roll toward the target's motion.
 */
using UnityEngine;

public class VelocityFollow : MonoBehaviour
{
	public Transform GetFollowTarget()
	{
		return this.FollowTarget;
	}

	/// <summary>
	/// LateUpdate reads the Rigidbody cached here, so the target is expected to carry one.
	/// </summary>
	public void SetFollowTarget(Transform target)
	{
		this.FollowTarget = target;
		this.cameraSettings = this.FollowTarget.GetComponent<CameraSettings>();
		this.targetRigidbody = this.FollowTarget.GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Each call shows the next waypoint. With three waypoints, calls one to three show indices 0,
	/// 1 and 2, and the fourth resets the index, leaves waypoint mode and restores the camera's
	/// saved local pose. It does nothing when the target has no CameraSettings.
	/// </summary>
	private void CycleWaypoint(object[] args)
	{
		if (this.cameraSettings)
		{
			if (!this.waypointMode)
			{
				this.waypointMode = true;
			}
			if (this.waypointMode)
			{
				if (this.waypointIndex >= this.cameraSettings.Waypoints.Length)
				{
					this.waypointIndex = 0;
					this.waypointMode = false;
					this.cameraTransform.localPosition = this.originalCameraLocalPosition;
					this.cameraTransform.localRotation = this.originalCameraLocalRotation;
				}
				else
				{
					this.CurrentWaypoint = this.cameraSettings.Waypoints[this.waypointIndex];
					this.waypointIndex++;
				}
			}
		}
	}

	private void Awake()
	{
		GameGUI.RegisterP(Localization.TextTable.GetText32(), new GameGUI.GUIVal.valwithparam(this.CycleWaypoint));
	}

	private void Start()
	{
		// The pivot is offset locally below while the rig root tracks the target's position.
		this.pivot = base.transform.GetChild(0);
		if (!this.FollowTarget)
		{
			this.FollowTarget = GameManager.GetPlayer().transform;
		}
		this.SetFollowTarget(this.FollowTarget);
		this.cameraTransform = base.GetComponentInChildren<Camera>().transform;
		// The pose saved here is what CycleWaypoint restores when a cycle ends.
		this.originalCameraLocalPosition = this.cameraTransform.localPosition;
		this.originalCameraLocalRotation = this.cameraTransform.localRotation;
	}

	private void LateUpdate()
	{
		if (this.waypointMode)
		{
			// In waypoint mode all follow smoothing is skipped for the frame.
			this.cameraTransform.position = this.CurrentWaypoint.position;
			this.cameraTransform.rotation = this.CurrentWaypoint.rotation;
			return;
		}
		// A zero delta would divide the turn rate below by zero.
		if (Time.deltaTime <= 0f || this.FollowTarget == null)
		{
			return;
		}
		float magnitude = this.targetRigidbody.velocity.magnitude;
		// Above 10 units/s the pivot eases 1.5 units back over about a second, otherwise back to 0
		// in about half a second.
		if (magnitude > 10f)
		{
			this.forwardOffset = Mathf.SmoothDamp(this.forwardOffset, -1.5f, ref this.forwardOffsetVelocity, 1f);
		}
		else
		{
			this.forwardOffset = Mathf.SmoothDamp(this.forwardOffset, 0f, ref this.forwardOffsetVelocity, 0.5f);
		}
		// A yaw rate beyond 0.5 rad/s either way shifts the pivot 2 units toward that side.
		if (this.targetRigidbody.angularVelocity.y > 0.5f)
		{
			this.sideOffset = Mathf.SmoothDamp(this.sideOffset, 2f, ref this.sideOffsetVelocity, 1f);
		}
		else if (this.targetRigidbody.angularVelocity.y < -0.5f)
		{
			this.sideOffset = Mathf.SmoothDamp(this.sideOffset, -2f, ref this.sideOffsetVelocity, 1f);
		}
		else
		{
			this.sideOffset = Mathf.SmoothDamp(this.sideOffset, 0f, ref this.sideOffsetVelocity, 1f);
		}
		this.pivot.localPosition = Vector3.forward * this.forwardOffset + Vector3.right * this.sideOffset;
		Vector3 target = this.FollowTarget.forward;
		// Moving backward faster than 5 units/s flips the look direction so the rig faces the
		// travel direction.
		if (Vector3.Dot(this.targetRigidbody.velocity, target) < -5f)
		{
			target = -target;
		}
		Vector3 targetUp = this.FollowTarget.up;
		if (this.followVelocity && Application.isPlaying)
		{
			if (this.targetRigidbody.velocity.magnitude > this.targetVelocityLowerLimit)
			{
				target = this.targetRigidbody.velocity.normalized;
				targetUp = Vector3.up;
			}
			else
			{
				targetUp = Vector3.up;
			}
			this.currentTurnAmount = Mathf.SmoothDamp(this.currentTurnAmount, 1f, ref this.turnSpeedVelocityChange, this.smoothTurnTime);
		}
		else
		{
			// The angle is around Y, with 0 along +Z.
			float flatAngle = Mathf.Atan2(target.x, target.z) * Mathf.Rad2Deg;
			if (this.spinTurnLimit > 0f)
			{
				float turnRate = Mathf.Abs(Mathf.DeltaAngle(this.lastFlatAngle, flatAngle)) / Time.deltaTime;
				// With a limit of 90, turn rates of 67.5 deg/s or less give 1, 90 or more give 0,
				// and 78.75 gives 0.5.
				float desiredTurnAmount = Mathf.InverseLerp(this.spinTurnLimit, this.spinTurnLimit * 0.75f, turnRate);
				// A smaller smooth time reacts faster, so turn amount drops quickly during a fast
				// spin and recovers slowly.
				float turnReactSpeed = (this.currentTurnAmount <= desiredTurnAmount) ? 1f : 0.1f;
				if (Application.isPlaying)
				{
					this.currentTurnAmount = Mathf.SmoothDamp(this.currentTurnAmount, desiredTurnAmount, ref this.turnSpeedVelocityChange, turnReactSpeed);
				}
				else
				{
					this.currentTurnAmount = desiredTurnAmount;
				}
			}
			else
			{
				this.currentTurnAmount = 1f;
			}
			this.lastFlatAngle = flatAngle;
		}
		base.transform.position = this.FollowTarget.position;
		if (!this.followTilt)
		{
			// If the target points straight up or down, flattening leaves a zero vector, so the
			// current forward is kept.
			target.y = 0f;
			if (target.sqrMagnitude < float.Epsilon)
			{
				target = base.transform.forward;
			}
		}
		// The rotation uses last frame's roll-up before it is eased toward targetUp. A roll speed
		// of 0 or less pins it to world up.
		Quaternion targetRotation = Quaternion.LookRotation(target, this.rollUp);
		this.rollUp = ((this.rollSpeed <= 0f) ? Vector3.up : Vector3.Slerp(this.rollUp, targetUp, this.rollSpeed * Time.deltaTime));
		// With default settings at 60 frames per second, this closes about 1.7 percent of the gap
		// each frame.
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, targetRotation, this.turnSpeed * this.currentTurnAmount * Time.deltaTime);
	}

	[SerializeField]
	private float moveSpeed = 3f;

	[SerializeField]
	private float turnSpeed = 1f;

	[SerializeField]
	private float rollSpeed = 0.2f;

	[SerializeField]
	private bool followTilt = true;

	[SerializeField]
	private float spinTurnLimit = 90f;

	[SerializeField]
	private bool followVelocity;

	[SerializeField]
	private float targetVelocityLowerLimit = 4f;

	[SerializeField]
	private float smoothTurnTime = 0.2f;

	private float lastFlatAngle;

	private float currentTurnAmount;

	private float turnSpeedVelocityChange;

	private Vector3 rollUp = Vector3.up;

	private Vector3 extraVector = Vector3.zero;

	private CameraSettings cameraSettings;

	public Transform FollowTarget;

	public Transform CurrentWaypoint;

	private int waypointIndex;

	private bool waypointMode;

	private Rigidbody targetRigidbody;

	private Transform pivot;

	private Transform cameraTransform;

	private Vector3 originalCameraLocalPosition;

	private Quaternion originalCameraLocalRotation;

	private Vector3 storedVectorA;

	private Vector3 storedVectorB;

	private float forwardOffset;

	private float forwardOffsetVelocity;

	private float sideOffset;

	private float sideOffsetVelocity;
}

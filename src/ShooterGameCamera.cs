/*
 * A third-person camera that runs in LateUpdate. Each frame it reads look input, then either sits
 * behind the ranger or, while the jeep can be driven, follows the jeep. On foot, horizontal input
 * turns the ranger and vertical input tilts the view. In the jeep it moves through a timed zoom
 * into the rifle point, free aiming from that point, and a timed zoom back out. ZoomCount and the
 * flags carry these states between frames, and Restart clears them.
 */
using UnityEngine;
using Rewired;

public class ShooterGameCamera : MonoBehaviour
{
	[Header("Ranger")]
	public Transform Ranger;
	public Vector3 pivotOffset = new Vector3(0f, 1.5f, 0f);
	public Vector3 camOffset = new Vector3(0f, 0.4f, -2.2f);
	public float AimSensitivity = 0.5f;

	[Header("Aim")]
	public int playerId = 0; // The Rewired player id of the pad's look stick
	public float AimSpeed = 180f;
	public float MaxVerticalAngle = 60f;

	[Header("Controls")]
	public bool GamePaused;
	public bool Tutorial;
	public bool EasyControls;
	public bool PadControls;
	public bool InvertYOn;
	public bool GyroOn;
	public bool CompoundBowOn;

	[Header("Rides")]
	public bool CanJeepDrive;
	public bool HorseRide;
	public bool BikeRide;
	public bool BoatRide;

	[Header("Jeep")]
	public Transform SmoothFollowJeepTarget;
	public float SmoothFollowJeepHeight;
	public float SmoothFollowJeepDistance;
	public float SmoothFollowJeepDamping = 0.2f;
	public bool CameraJeepZoom;
	public bool CameraJeepZoomOut;
	public bool InJeepRifleCam;
	public float ZoomLength = 60f;
	public int ZoomFrames = 30;
	public int ZoomCount;
	public GameObject ZoomScopeImage;

	[Header("Outside Scripts")]
	public CarMain OurCarMain;
	public Camera OurCamera;

	Vector3 angles;
	Vector3 jeepFollowPosition;
	Vector3 look;
	Vector3 rifleAim;

	public void LateUpdate()
	{
		// While paused, input is not read and neither the camera nor the ranger turns.
		if (GamePaused)
		{
			return;
		}
		UpdateControls();

		if (CanJeepDrive)
		{
			JeepCamera();
			// Jeep mode skips the on-foot code, so look input does not turn the ranger while in
			// the jeep.
			return;
		}

		// Behind the ranger, keeping the aim's height: the look input turns him and tilts the aim
		Ranger.rotation = Quaternion.Euler(0f, look.x, 0f) * Ranger.rotation;
		angles = transform.eulerAngles;
		// DeltaAngle maps the 0 to 360 pitch from eulerAngles into -180 to 180, so the clamp also
		// works when looking up. For example, 350 becomes -10, which stays -10 within a 60 limit
		// when look.y is 0.
		angles.x = Mathf.Clamp(Mathf.DeltaAngle(0f, angles.x) - look.y, -MaxVerticalAngle, MaxVerticalAngle);
		// Yaw follows the ranger and roll is always zero.
		transform.rotation = Quaternion.Euler(angles.x, Ranger.eulerAngles.y, 0f);
		// The offset is turned by yaw only, so tilting the view does not move the camera. With the
		// defaults it sits 1.9 above the ranger's position and 2.2 behind him.
		transform.position = Ranger.position + pivotOffset + Quaternion.Euler(0f, Ranger.eulerAngles.y, 0f) * camOffset;
	}

	public void JeepCamera()
	{
		// Behind the jeep
		jeepFollowPosition = SmoothFollowJeepTarget.position - Quaternion.Euler(0f, SmoothFollowJeepTarget.eulerAngles.y, 0f) * Vector3.forward * SmoothFollowJeepDistance;
		jeepFollowPosition.y = SmoothFollowJeepTarget.position.y + SmoothFollowJeepHeight;

		// To the rifle
		if (CameraJeepZoom)
		{
			ZoomCount++;
			// ZoomCount goes up first, so the factor 1/(ZoomFrames - ZoomCount + 1) runs from 1/30
			// on frame 1 to 1/1 on frame 30. Each frame moves an equal step toward a still target
			// and lands on it exactly.
			transform.position = Vector3.Lerp(transform.position, SmoothFollowJeepTarget.position, 1f / (ZoomFrames - ZoomCount + 1));
			transform.rotation = Quaternion.Slerp(transform.rotation, SmoothFollowJeepTarget.rotation, 1f / (ZoomFrames - ZoomCount + 1));
			if (ZoomCount >= ZoomFrames)
			{
				// ZoomInEnd snaps the camera onto the rifle point and switches on rifle aiming and
				// the scope image.
				ZoomInEnd();
			}
			return;
		}

		if (InJeepRifleCam)
		{
			// The look input turns the view from the rifle point
			rifleAim.x += look.x;
			// Yaw builds up without limit, while pitch is clamped as it is on foot. Both are
			// applied on top of the target's rotation, so the aim turns with the jeep.
			rifleAim.y = Mathf.Clamp(rifleAim.y - look.y, -MaxVerticalAngle, MaxVerticalAngle);
			transform.position = SmoothFollowJeepTarget.position;
			transform.rotation = SmoothFollowJeepTarget.rotation * Quaternion.Euler(rifleAim.y, rifleAim.x, 0f);
			return;
		}

		// And back
		if (CameraJeepZoomOut)
		{
			// On zooming out, the follow target becomes the jeep's transform again.
			SmoothFollowJeepTarget = OurCarMain.JeepTransform;
			ZoomCount++;
			transform.position = Vector3.Lerp(transform.position, jeepFollowPosition, 1f / (ZoomFrames - ZoomCount + 1));
			OurCamera.fieldOfView = ZoomLength;
			if (ZoomCount >= ZoomFrames)
			{
				CameraJeepZoomOut = false;
				ZoomCount = 0;
			}
		}
		else
		{
			// Outside the zooms, the camera closes a fixed share of the gap each frame (0.2 by
			// default), so how fast it catches up depends on frame rate.
			transform.position = Vector3.Lerp(transform.position, jeepFollowPosition, SmoothFollowJeepDamping);
		}
		// LookAt sets the rotation on both the zoom-out and the plain follow path, so rotation is
		// never interpolated there.
		transform.LookAt(SmoothFollowJeepTarget);
	}

	public void ZoomInEnd()
	{
		CameraJeepZoom = false;
		ZoomCount = 0;
		InJeepRifleCam = true;
		rifleAim = Vector3.zero;
		transform.position = SmoothFollowJeepTarget.position;
		transform.rotation = SmoothFollowJeepTarget.rotation;
		ZoomScopeImage.SetActive(true);
	}

	public void Restart()
	{
		CameraJeepZoom = false;
		CameraJeepZoomOut = false;
		InJeepRifleCam = false;
		ZoomCount = 0;
		SmoothFollowJeepTarget = OurCarMain.JeepTransform;

		// Pitch goes back to level and the camera is placed behind the ranger, as on foot.
		transform.rotation = Quaternion.Euler(0f, Ranger.eulerAngles.y, 0f);
		transform.position = Ranger.position + pivotOffset + Quaternion.Euler(0f, Ranger.eulerAngles.y, 0f) * camOffset;
	}

	public void AimSensitivityUpdate()
	{
		// A missing ControlsSlider key reads as 0, which the clamp raises to 0.1.
		AimSensitivity = Mathf.Clamp(PlayerPrefs.GetFloat("ControlsSlider"), 0.1f, 0.9f);
	}

	// This frame's look input in degrees: the device's rotation rate with the gyro on, else the pad's look stick or the right joystick
	public void UpdateControls()
	{
		if (GyroOn)
		{
			look.x = -Input.gyro.rotationRateUnbiased.y;
			look.y = Input.gyro.rotationRateUnbiased.x;
		}
		else if (PadControls)
		{
			look.x = ReInput.players.GetPlayer(playerId).GetAxis("LookHorizontal");
			look.y = ReInput.players.GetPlayer(playerId).GetAxis("LookVertical");
		}
		else
		{
			look.x = ETCInput.GetAxis("LookHorizontal");
			look.y = ETCInput.GetAxis("LookVertical");
		}
		// Scaling by deltaTime keeps the turn rate independent of frame rate. With the defaults, a
		// full stick at 60 fps gives 180 × 0.5 / 60 = 1.5 per frame.
		look *= AimSpeed * AimSensitivity * Time.deltaTime;
		if (InvertYOn)
		{
			// Inversion comes after scaling and applies to the gyro, pad and joystick alike.
			look.y = -look.y;
		}
	}
}

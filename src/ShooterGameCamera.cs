using UnityEngine;

public class ShooterGameCamera : MonoBehaviour
{
	public bool BikeRide;
	public bool BoatRide;
	public bool CameraJeepZoom;
	public bool CameraJeepZoomOut;
	public bool CanJeepDrive;
	public bool CompoundBowOn;
	public bool EasyControls;
	public bool GamePaused;
	public bool GyroOn;
	public bool HorseRide;
	public bool InJeepRifleCam;
	public bool InvertYOn;
	public bool PadControls;
	public float SmoothFollowJeepDistance;
	public float SmoothFollowJeepHeight;
	public Transform SmoothFollowJeepTarget;
	public bool Tutorial;
	public float ZoomLength;
	public Vector3 camOffset;

	public void AimSensitivityUpdate()
	{
	}

	public void Restart()
	{
	}

	public void UpdateControls()
	{
	}

	public void ZoomInEnd()
	{
	}
}

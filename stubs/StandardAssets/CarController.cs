// Stand-in for Unity Standard Assets' CarController (UnityStandardAssets.Vehicles.Car): Move drives the car's Rigidbody.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float MaxSpeed = 20f;
		public float SteerDegreesPerSecond = 60f;
		public float CurrentSpeed;

		public void Move(float steering, float accel, float footbrake, float handbrake)
		{
			// Sets the Rigidbody velocity directly here, where the Standard Assets car drives
			// wheel colliders.
			Rigidbody body = GetComponent<Rigidbody>();
			if (body == null) return;
			float dt = Time.deltaTime;
			CurrentSpeed = Mathf.Clamp(CurrentSpeed + accel * MaxSpeed * dt, -MaxSpeed / 2f, MaxSpeed);
			if (handbrake > 0f || (accel == 0f && footbrake == 0f)) CurrentSpeed = Mathf.Lerp(CurrentSpeed, 0f, 0.1f);
			if (Mathf.Abs(CurrentSpeed) > 0.1f) transform.rotation = transform.rotation * Quaternion.Euler(0f, steering * SteerDegreesPerSecond * dt, 0f);
			Vector3 velocity = transform.forward * CurrentSpeed;
			velocity.y = body.velocity.y;
			body.velocity = velocity;
		}
	}
}

using UnityEngine;

/// <summary>
/// The steering wheel beside a CarController. While the pointer that went down on the wheel is
/// held, the wheel turns with the pointer's angle around its centre, up to 270 degrees either way,
/// and it goes back to the middle when let go. Clockwise steers right.
/// </summary>
public class Rotation : MonoBehaviour {
	public GameObject wheel;
	public Camera hcamera;
	float angle;
	bool held;
	float lastAngle;
	CarController car;

	void Start () {
		car = GetComponent<CarController>();
	}

	void Update () {
		Vector3 centre = hcamera.WorldToScreenPoint(wheel.transform.position);
		float pointer = Mathf.Atan2(Input.mousePosition.y - centre.y, Input.mousePosition.x - centre.x) * Mathf.Rad2Deg;
		if (Input.GetMouseButtonDown(0) && Mybutton.HitChecker(wheel, hcamera))
		{
			held = true;
		}
		else if (!Input.GetMouseButton(0))
		{
			held = false;
			angle = 0;
		}
		else if (held)
		{
			// Screen angles grow anticlockwise, so a clockwise drag makes the wheel's angle grow.
			angle = Mathf.Clamp(angle - Mathf.DeltaAngle(lastAngle, pointer), -270f, 270f);
		}
		lastAngle = pointer;
		wheel.transform.localRotation = Quaternion.Euler(0, 0, -angle);

		// With the default "steer" of 15 the divider is 18, so a full 270 degree turn steers 15.
		if (PlayerPrefs.GetInt("steering") == 0)
		{
			car.steer = angle / car.divider;
		}
		else
		{
			car.steer = Input.acceleration.x * car.maxSteer;
		}
	}
}

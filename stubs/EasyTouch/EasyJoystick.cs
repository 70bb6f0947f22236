// Stand-in for the EasyTouch asset's joystick, written from its caller ManualControl.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public bool visible = true;

	/// <summary>The axis the joystick reports, as if it were pushed that way.</summary>
	public Vector2 axis { get; private set; }

	public void On_Manual(Vector2 movement)
	{
		axis = movement;
	}
}

// Stand-in for the EasyTouch asset's on-screen button, written from its caller ExitButton.
using System;
using UnityEngine;

/// <summary>On a button object: raises On_ButtonUp with the object's name when the mouse button is released over its collider.</summary>
public class EasyButton : MonoBehaviour
{
	public static event Action<string> On_ButtonUp;

	void Update()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)
			&& hit.collider.gameObject == gameObject && On_ButtonUp != null)
			On_ButtonUp(name);
	}
}

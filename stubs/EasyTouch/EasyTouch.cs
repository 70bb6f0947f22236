// Stand-in for the EasyTouch touch-input asset, written from its callers: the touch start that Monster listens to.
using System;
using UnityEngine;

/// <summary>What a touch hit: the object under it, or null.</summary>
public class Gesture
{
	public GameObject pickObject;
}

/// <summary>Raises On_TouchStart when a touch begins or the left mouse button goes down with no finger on the screen, with the object that a ray from Camera.main hits there.</summary>
public class EasyTouch : MonoBehaviour
{
	public static event Action<Gesture> On_TouchStart;

	void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch(i).phase == TouchPhase.Began) Raise(Input.GetTouch(i).position);
		if (Input.GetMouseButtonDown(0) && Input.touchCount == 0) Raise(Input.mousePosition);
	}

	void Raise(Vector3 screenPoint)
	{
		Gesture gesture = new Gesture();
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPoint), out hit)) gesture.pickObject = hit.collider.gameObject;
		if (On_TouchStart != null) On_TouchStart(gesture);
	}
}

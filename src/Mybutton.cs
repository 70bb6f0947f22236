using UnityEngine;

public class Mybutton : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	public static Mybutton mybutton;

	// Use this for initialization
	void Start () 
	{
		// HitChecker uses this static instance, so it must not be called before Start has run.
		mybutton = new Mybutton();
	}
	public static bool HitChecker(GameObject button)

	{
		return mybutton.Basichit(button);

	} // this functions checks he hit


	public static bool HitChecker(GameObject button,Camera hcamera)

	{
		return mybutton.Basichit(button , hcamera);

	} // this functions checks he hit
	//basic hit fucntion to check for the 
	public bool Basichit(GameObject button )
	{
		// Camera.main needs a camera tagged MainCamera.
		ray  = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			// This is true only when the nearest collider under the pointer belongs to button
			// itself; a collider on a child object does not count.
			if(hit.collider.gameObject == button)
			{
				return true;
			}
			return false;

		}
		return false;

	}

	public bool Basichit(GameObject button , Camera camera )
	{
		ray  = camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject == button)
			{
				return true;
			}
			return false;
			
		}
		return false;
	}
}

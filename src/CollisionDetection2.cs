/*
 * A click that raycasts onto the car button switches to driving. It hides the joystick and
 * gangster, swaps cameras and arrows, and shows the timer, setting TimeController.b. It enables
 * CharterScript on target and shows point and arrow3. The button's visibility is updated only in
 * OnControllerColliderHit, not every frame.
 */
using UnityEngine;

public class CollisionDetection2 : MonoBehaviour 
{
	public float distance;
	public GameObject carbutton;
	public GameObject race;
	public GameObject joystick;
	public GameObject gangster;
	public GameObject driver;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject car;
	public GameObject target;
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject time;
	public GameObject point;
	public GameObject arrow3;
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	
	void Start ()
	{
		
	}
	
	
	void Update () 
	{
		// The distance is cached here and read later by OnControllerColliderHit.
		distance=Vector3.Distance(car.transform.position,gangster.transform.position);
		Debug.Log("distance is "+distance);
		
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject == carbutton)
				{
					joystick.SetActive(false);
					gangster.SetActive(false);
					race.SetActive(true);
				
					cam1.SetActive(false);
					cam2.SetActive(true);
					carbutton.SetActive(false);
					arrow1.SetActive(false);
					arrow2.SetActive(true);
				
					time.SetActive(true);
					TimeController.b=true;
					
					target.GetComponent<CharterScript>().enabled=true;
					point.SetActive(true);
					arrow3.SetActive(true);
				
					driver.SetActive(true);
				}
			}
		}
		
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		// This runs only while the character controller is touching something, so the button can
		// keep its last state while the player moves freely.
		if(distance <= 2)
		{
			carbutton.SetActive(true);
		}else
		{
			carbutton.SetActive(false);
		}
	}
}

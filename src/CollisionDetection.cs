/*
 * Each frame measures the distance between car and gangster and shows the car button only within 2
 * units. A mouse click is raycast from cam, and hitting the button switches from on-foot play to
 * driving. That switch hides the foot controls and the gangster, moves the gangster to gangster2's
 * position, swaps cameras and arrows, and turns on the race objects. It also sets TimeController.b
 * and disables the gangster's CollisionDetection component.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour 
{
	public float distance;
	public GameObject carbutton;
	public GameObject race;
	public GameObject joystick;
	public GameObject hitbutton;
	public GameObject stickbutton;
	public GameObject legbutton;
	public GameObject gangster;
	public GameObject driver;
	public GameObject gangster2;
	public GameObject round;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject car;
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject time;
	public GameObject parking;
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	
	void Start ()
	{
		
	}
	
	
	void Update () 
	{
		distance=Vector3.Distance(car.transform.position,gangster.transform.position);
		Debug.Log("distance is "+distance);
		
		if(distance <= 2)
		{
			carbutton.SetActive(true);
		}else
		{
			carbutton.SetActive(false);
		}
		
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			// The raycast can only hit the button if carbutton has a collider.
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject == carbutton)
				{
					joystick.SetActive(false);
					hitbutton.SetActive(false);
					stickbutton.SetActive(false);
					legbutton.SetActive(false);
					gangster.SetActive(false);
					gangster.transform.position=gangster2.transform.position;
					race.SetActive(true);
					parking.SetActive(true);
					
					cam1.SetActive(false);
					cam2.SetActive(true);
					carbutton.SetActive(false);
					arrow1.SetActive(false);
					arrow2.SetActive(true);
					
					TimeController.b=true;
					time.SetActive(true);
					
					driver.SetActive(true);
					round.SetActive(true);
					// When this component sits on the gangster, disabling it stops Update, so the
					// button is no longer re-shown.
					gangster.GetComponent<CollisionDetection>().enabled=false;
					
				}
			}
		}
		
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
	}
}

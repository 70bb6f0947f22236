/*
 * Runs the bus phase of a level and its hand-off to an on-foot phase. A "park" trigger freezes the
 * bus at parkingRef_final, swaps the timer, round, camera and control objects, and enables the
 * prisoner's on-foot component. Contacts tagged "destination", "car" or "hitman" reach the success
 * dialog through the win coroutines. "manhit" contacts play a death animation and hold the bus
 * still for 1.5 seconds. Other contacts count down the life icons until the failure dialog opens
 * with time stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collisiondetector : MonoBehaviour {
	
	public static bool c2 = false;

	public GameObject prisoner1;
	public GameObject prisoner2;
	public GameObject bus;
	public GameObject race;
	public GameObject joystick;
	public GameObject hitbutton;
	public GameObject stickbutton;
	public GameObject legbutton;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject round;
	public GameObject round1;
	RaycastHit hit;
	Ray ray;
	public GameObject time1;
	public GameObject time2;
	public GameObject time3;
	public GameObject arrow;
	public GameObject parking_final;
	public GameObject parkingRef_final;
	public bool parked;
	Camera cam;
	public GameObject[] playerLife;
	int life = 150;
	int levels;
	public Transform pi,water,waterfall;
	public bool a;
	/// <summary>
	/// Count of life icons still shown: playerLife[lifeCount - 1] is the next one hidden.
	/// </summary>
	public int lifeCount;
	bool isCollided;
	public AudioClip failSound;
	bool b;
	public Texture r;
	GameObject xx;
	int valuefarm;
	
	// Use this for initialization
	void Start () {
		// Engine audio starts with the level and is stopped only by the "park" trigger.
		bus.audio.Play();
		cam = GameObject.FindWithTag("MainCamera").camera;
		b = false;
		parked = false;
		a = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.collider.tag == "destination")
		{
			StartCoroutine("win");
		}
		
		if (col.collider.tag == "park")
		{
			// Two different components are switched: CollisionDetection is turned off before the
			// hand-off and CollisionDetect is turned on after it.
			prisoner2.GetComponent<CollisionDetection>().enabled = false;
			transform.rigidbody.isKinematic = true;
			// Copies x, z and rotation from the reference but keeps the bus's own height.
			transform.position = new Vector3(parkingRef_final.transform.position.x, transform.position.y, 
				parkingRef_final.transform.position.z);
			transform.rotation = parkingRef_final.transform.rotation;
			parking_final.SetActive(false);
			time1.SetActive(false);
			time2.SetActive(true);
			time3.SetActive(true);
			prisoner2.SetActive(true);
			race.SetActive(false);
			joystick.SetActive(true);
			hitbutton.SetActive(true);
			stickbutton.SetActive(true);
			legbutton.SetActive(true);
			cam1.SetActive(false);
			cam2.SetActive(true);
			arrow.SetActive(false);
			// Shared static, set to 1 when the on-foot phase begins.
			TargetPod.arrowTar = 1;
			prisoner2.GetComponent<CollisionDetect>().enabled = true;
			round.SetActive(false);
			round1.SetActive(true);
			bus.audio.Stop();
		}
	}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.collider.tag == "parking")
		{
			// Freezes the bus and hides the parking marker; dooropen unfreezes it about 4.5
			// seconds later.
			transform.rigidbody.isKinematic = true;
			parking_final.SetActive(false);
			StartCoroutine("dooropen");
			
		}
		if (col.collider.tag == "car")
		{
			StartCoroutine("win2");
			// Stops the hit car's CharterScript and clears the shared tyre flag before win2 pauses
			// the game.
			col.collider.GetComponent<CharterScript>().enabled = false;
			tyrerotate2.tyreR = false;
		}
		if (col.collider.tag == "hitman")
		{
			StartCoroutine("win3");
			col.collider.GetComponent<CharterScript>().enabled = false;
		}
		if (col.collider.tag == "manhit")
		{
			transform.rigidbody.isKinematic = true;
			StartCoroutine("kill");
			col.collider.GetComponent<Animation>().Play("death");
			// Disabling the box collider stops the struck character from colliding again.
			col.collider.GetComponent<BoxCollider>().enabled = false;
			// FindWithTag returns the first object carrying the tag, which is the struck one only
			// if that tag is not shared.
			GameObject.FindWithTag("manhit").GetComponent<CharterScript>().enabled = false;
			
		}
		if (col.collider.tag == "manhit1")
		{
			transform.rigidbody.isKinematic = true;
			StartCoroutine("kill1");
			col.collider.GetComponent<Animation>().Play("death");
			col.collider.GetComponent<BoxCollider>().enabled = false;
			GameObject.FindWithTag("manhit1").GetComponent<CharterScript>().enabled = false;
			
		}
		if (col.collider.tag == "manhit2")
		{
			transform.rigidbody.isKinematic = true;
			StartCoroutine("kill2");
			col.collider.GetComponent<Animation>().Play("death");
			col.collider.GetComponent<BoxCollider>().enabled = false;
			GameObject.FindWithTag("manhit2").GetComponent<CharterScript>().enabled = false;
			
		}
		// "manhit" tags are not excluded here, so those contacts also cost a life. The isCollided
		// check is repeated, but every copy tests the same flag.
		if (col.collider.tag != "ground" && col.collider.tag != "parking" && !isCollided && 
		    col.collider.tag != "destination" && !isCollided &&
		    col.collider.tag != "car" && !isCollided && col.collider.tag != "hitman" && col.collider.tag != "park")
		{
			life--;
			transform.audio.Play();
			// Example: with lifeCount 2, icon 1 is hidden and lifeCount becomes 1. The next crash
			// hides icon 0 and fails the level.
			playerLife[lifeCount-1].SetActive(false);
			
			if (lifeCount > 1)
			{
				lifeCount--;
			}
			else
			{
				Debug.Log("Bhai g dobara start karo");
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				rigidbody.isKinematic = true;
				// Time stops at once on failure, with no delay before the dialog.
				Time.timeScale = 0;
				audio.PlayOneShot(failSound);
			}
			isCollided = true;
		}
		// A contact with "cone" is only logged here; whether it costs a life depends only on its
		// tag.
		if (col.collider.name == "cone")
		{
			Debug.Log("Bus Takra with Cone");
		}
	}
	
	
	void OnCollisionExit (Collision col)
	{
		if (col.collider.tag != "ground")
		{
			isCollided = false;
		}
	}
	IEnumerator dooropen()
	{
		// The door animation plays after 0.5 seconds, and the bus stays frozen for four more
		// seconds while it runs.
		yield return new WaitForSeconds(0.5f);
		GameObject.FindWithTag("door").GetComponent<Animation>().Play();
		yield return new WaitForSeconds(4f);
		transform.rigidbody.isKinematic = false;
	}
	IEnumerator win()
	{
		// parked becomes true 0.2 seconds after the trigger, and the success dialog follows one
		// second later.
		yield return new WaitForSeconds(0.2f);
		parked = true;
		
		yield return new WaitForSeconds(1f);
		
		transform.rigidbody.isKinematic = true;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}
	
	IEnumerator win2()
	{
		// Freezes first, then stops time before opening the dialog, so the dialog appears over a
		// paused scene.
		transform.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.5f);
		
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator win3()
	{
		transform.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.2f);
		
		// The prisoner's death animation plays before the success dialog, with one second of
		// scaled time between them.
		prisoner2.animation.Play("death");
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator kill()
	{
		// After 1.5 seconds the bus can move again, and the first "manhit" object's Animation
		// component is disabled.
		yield return new WaitForSeconds(1.5f);
		transform.rigidbody.isKinematic = false;
		
		GameObject.FindWithTag("manhit").GetComponent<Animation>().enabled = false;
		
	}
	IEnumerator kill1()
	{
		yield return new WaitForSeconds(1.5f);
		transform.rigidbody.isKinematic = false;
		
		GameObject.FindWithTag("manhit1").GetComponent<Animation>().enabled = false;
		
	}
	IEnumerator kill2()
	{
		yield return new WaitForSeconds(1.5f);
		transform.rigidbody.isKinematic = false;
		
		GameObject.FindWithTag("manhit2").GetComponent<Animation>().enabled = false;
		
	}
	
	IEnumerator end()
	{
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Debug.Log("Bhai g dobara start karo");
		rigidbody.isKinematic = true;
		audio.PlayOneShot(failSound);
	}
	
}

/*
 * Holds the car still behind a mission dialog until the jump button is clicked, then runs a timed
 * 3-2-1-0 countdown coroutine that starts the race by enabling the camera's TimeController1, the
 * pause collider, tyre rotation through the static flag, the four CharterScript components and the
 * car's physics.
 */
using UnityEngine;
using System.Collections;

public class Mission : MonoBehaviour {
	public GameObject missiondialogue,jumpbutton;
	public GameObject pousecollider;
	public GameObject race;
	public GameObject three,two,one,zeero;
	public GameObject c1,c2,c3,c4;
	public GameObject usercar;
	RaycastHit hit;
	Ray ray;
	public Camera cam;
	// Use this for initialization
	void Start () {
		tyrerotate2.tyreR=false;
		missiondialogue.SetActive(true);
		usercar.rigidbody.isKinematic=true;
	}
	
	// Update is called once per frame
	void Update () {
		ray = cam.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject==jumpbutton)
				{
				missiondialogue.SetActive(false);
				usercar.rigidbody.isKinematic=true;
				StartCoroutine("start",1);
				race.SetActive(true);
				}
				
			}
		
	}
	IEnumerator start(float t)
	{
	// The countdown takes about 4.7 seconds in all: four 1-second steps, then 0.5 and 0.2.
	yield return new WaitForSeconds(1.0f);
	three.SetActive(true);
	yield return new WaitForSeconds(1.0f);
	three.SetActive(false);
	two.SetActive(true);
	yield return new WaitForSeconds(1.0f);
	two.SetActive(false);
	one.SetActive(true);
	yield return new WaitForSeconds(1.0f);
	one.SetActive(false);
	zeero.SetActive(true);
	yield return new WaitForSeconds(0.5f);
	zeero.SetActive(false);
	yield return new WaitForSeconds(0.2f);
	GameObject.FindWithTag("Camera").GetComponent<TimeController1>().enabled = true;
	pousecollider.GetComponent<BoxCollider>().enabled=true;
	tyrerotate2.tyreR=true;

	c1.GetComponent<CharterScript>().enabled =true;
	c2.GetComponent<CharterScript>().enabled =true;
	c3.GetComponent<CharterScript>().enabled =true;
	c4.GetComponent<CharterScript>().enabled =true;
	// Physics is released last, so the car stays put through the countdown even though the four
	// CharterScript components were enabled just before.
	usercar.rigidbody.isKinematic=false;
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Starts a police punch on the gangster whenever a 6-unit raycast along this object's local right
/// hits a collider, the two are within 4.5 of each other and no attempt is running. The kill
/// coroutine rechecks the distance after each wait, removes one life icon per hit and ends the
/// level with the failed dialog after the last one.
/// </summary>
public class Right4 : MonoBehaviour {

	RaycastHit ritehit;
	Ray ray;
	public bool a;
	/// <summary>
	/// Static, shared by all Right4 objects and reset to true by Start. False stops kill from
	/// punching.
	/// </summary>
	public static bool b;
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public int lifeCount;
	int life = 150;
	
	public float distance;
	public Vector3 riteoffSets;
	
	void Start () {
		
		a = true;
		b = true;
	}
	
	// Update is called once per frame
	void Update () {
		var forwardright = transform.TransformDirection (Vector3.right);
		Debug.DrawRay (transform.position + new Vector3 (riteoffSets.x, riteoffSets.y, riteoffSets.z), forwardright, Color.red);
		
		distance = Vector3.Distance(gangster.transform.position, police.transform.position);
		
		if (Physics.Raycast (transform.position + new Vector3 (riteoffSets.x, riteoffSets.y, riteoffSets.z), forwardright, out ritehit, 6) && distance <= 4.5 && a == true) {
			police.transform.LookAt (gangster.transform);
			StartCoroutine ("kill");
			a = false;
		}
	}
	
	IEnumerator kill () {
		
		yield return new WaitForSeconds(1f);
		if (distance <= 4.5 && b == true) {
			
			police.transform.LookAt (gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds(1f);
			if (distance <= 4.5){
				gangster.animation.CrossFade("hit");
				
				yield return new WaitForSeconds(1f);
				life--;
				playerLife[lifeCount-1].SetActive (false);
				if(lifeCount>1){
					lifeCount--;
				}
				else{
					gangster.animation.CrossFade("death");
					joystick.SetActive (false);
					hitbutton.SetActive (false);
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed();
					
				}
			}
		} 
		else if(b == true) {
			// Reached only when the gangster is beyond 4.5 one second after the trigger; the
			// police idles for two seconds before attempts resume.
			police.animation.CrossFade("idle");
			yield return new WaitForSeconds(2f);
			a = true;
		}
		// Every attempt ends by allowing the next one.
		a = true;
	}
	
}

/*
 * Lets a police character punch a gangster when a ray cast to this object's right hits a collider
 * within 6 units and the two are no more than 0.9 apart. Update refreshes distance every frame and
 * starts the kill coroutine, which re-reads that field after each wait. The flag a blocks new
 * attempts until kill finishes, and each landed hit hides one playerLife icon until the last one
 * brings up the failed dialog.
 */
using UnityEngine;
using System.Collections;

public class Right2 : MonoBehaviour {

	RaycastHit ritehit;
	Ray ray;
	public bool a;
	public static bool b;
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	/// <summary>
	/// Number of icons still shown in playerLife; kill hides playerLife[lifeCount-1] on each hit,
	/// so starting from 3 the hits hide indices 2, 1, then 0.
	/// </summary>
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
		
		if (Physics.Raycast (transform.position + new Vector3 (riteoffSets.x, riteoffSets.y, riteoffSets.z), forwardright, out ritehit, 6) && distance <= 0.9 && a == true) {
			police.transform.LookAt (gangster.transform);
			StartCoroutine ("kill");
			a = false;
		}
	}
	
	IEnumerator kill () {
		
		yield return new WaitForSeconds(1f);
		if (distance <= 0.9 && b == true) {
			
			police.transform.LookAt (gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds(1f);
			if (distance <= 0.9){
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
			police.animation.CrossFade("idle");
			// Out of range, a is set back to true after the idle wait.
			yield return new WaitForSeconds(2f);
			a = true;
		}
		// Every attempt ends by allowing the next one.
		a = true;
	}
	
}

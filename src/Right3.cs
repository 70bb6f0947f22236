using UnityEngine;
using System.Collections;

/// <summary>
/// Makes a police character punch a gangster once a rightward raycast of up to 6 units from this
/// object hits a collider and the two stand within 0.9 of each other. Update sets a to false as it
/// starts the kill coroutine, which plays punch, hit and death animations with one-second waits and
/// takes one playerLife icon per landed hit.
/// </summary>
public class Right3 : MonoBehaviour {

	RaycastHit ritehit;
	Ray ray;
	public bool a;
	/// <summary>
	/// Static and shared across all Right3 instances; Start sets it true. While false, kill ends
	/// without punching.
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
		
		if (Physics.Raycast (transform.position + new Vector3 (riteoffSets.x, riteoffSets.y, riteoffSets.z), forwardright, out ritehit, 6) && distance <= 0.9 && a == true) {
			police.transform.LookAt (gangster.transform);
			StartCoroutine ("kill");
			// Cleared in the same frame the coroutine starts, so later frames cannot start a
			// second kill until kill sets a back to true.
			a = false;
		}
	}
	
	IEnumerator kill () {
		
		yield return new WaitForSeconds(1f);
		if (distance <= 0.9 && b == true) {
			
			police.transform.LookAt (gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds(1f);
			// Distance is checked again after the punch's one-second wait, so a gangster who has
			// moved beyond 0.9 by then takes no hit.
			if (distance <= 0.9){
				gangster.animation.CrossFade("hit");
				
				yield return new WaitForSeconds(1f);
				life--;
				playerLife[lifeCount-1].SetActive (false);
				// With lifeCount at 1 the else branch runs: the last icon is hidden, death plays,
				// joystick and hitbutton are switched off, and Dia_Failed is called two seconds
				// later on the MainCamera-tagged object's GameDialogs.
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
			yield return new WaitForSeconds(2f);
			a = true;
		}
		// Every attempt ends by allowing the next one.
		a = true;
	}
	
}

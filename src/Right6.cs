using UnityEngine;
using System.Collections;

/// <summary>
/// Has a police character punch the gangster when a 6-unit rightward raycast from this object hits
/// a collider and the two are within 4.5. Update starts the kill coroutine and clears a so only one
/// attempt runs at a time; kill removes one life icon per hit and shows the failed dialog after the
/// last icon goes.
/// </summary>
public class Right6 : MonoBehaviour {

	RaycastHit ritehit;
	Ray ray;
	public bool a;
	/// <summary>
	/// Static and shared among all Right6 instances; any Start sets it true. False makes kill do
	/// nothing but set a again.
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
		
		// Updated every frame, so the checks inside kill after each wait see the current gap
		// rather than the one at trigger time.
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
				// With 2 icons, the first hit hides playerLife[1] and lowers lifeCount to 1; the
				// second hides playerLife[0] and takes the death branch.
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
			yield return new WaitForSeconds(2f);
			a = true;
		}
		// Every attempt ends by allowing the next one.
		a = true;
	}
	
}

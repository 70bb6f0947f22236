using UnityEngine;
using System.Collections;

public class Right1 : MonoBehaviour {

	RaycastHit ritehit;
	Ray ray;
	public bool a;
	/// <summary>
	/// Static, so every Right1 in the scene shares it; any Start sets it back to true. While it is
	/// false, kill does not punch.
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

		// Attack only when the ray hits something within 6 units, the two are within 0.9 units,
		// and a is set. Clearing a stops Update from starting a second kill coroutine on the next
		// frame.
		if (Physics.Raycast (transform.position + new Vector3 (riteoffSets.x, riteoffSets.y, riteoffSets.z), forwardright, out ritehit, 6) && distance <= 0.9 && a == true) {
			police.transform.LookAt (gangster.transform);
			StartCoroutine ("kill");
			a = false;
		}
	}
	
	IEnumerator kill () {
		
		yield return new WaitForSeconds(1f);
		// Update keeps refreshing distance, so this reads the gap after the 1 second wait, not
		// when the attack started.
		if (distance <= 0.9 && b == true) {
			
			police.transform.LookAt (gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds(1f);
			if (distance <= 0.9){
				gangster.animation.CrossFade("hit");
				
				yield return new WaitForSeconds(1f);
				life--;
				// lifeCount must be at least 1 here. Icons go from the end, so with 3 lives index
				// 2 is hidden first.
				playerLife[lifeCount-1].SetActive (false);
				if(lifeCount>1){
					lifeCount--;
				}
				else{
					gangster.animation.CrossFade("death");
					joystick.SetActive (false);
					hitbutton.SetActive (false);
					// This lets the death animation play before the failed dialog.
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed();
					
				}
			}
		} 
		else if(b == true) {
			police.animation.CrossFade("idle");
			yield return new WaitForSeconds(3f);
			a = true;
		}
		// Every attempt ends by allowing the next one.
		a = true;
	}
	
}

/*
 * Handles the punch attack against the policeman after Police10's, with the same 4.5-unit range
 * and timing. Update keeps distance and the policeman text current. Jumpp throws the punch and,
 * when the policeman is in range and a is true, starts kill. Each landed hit clears Front5.b for
 * one second and hides one playerLife icon. The final hit plays the death, disables police1's
 * collider and Front5/Back5/Left5/Right5 components, shows police2, and sets arrowTar and n to 5.
 * Two seconds later Police12 takes over.
 */
using UnityEngine;
using System.Collections;

public class Police11 : MonoBehaviour {
	public GameObject controls;
	public GameObject[] cashAnim;
	private static bool val = false;
	private static bool val2 = false;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police1;
	public GameObject police2;
	public float distance;
	public bool a;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	public int lifeCount;
	int life=150;
	public int n;
	// Use this for initialization
	void Start () {
		// n starts at 4 and is raised to 5 by the final hit.
		n = 4;
		a = true;
		val = false;
		val2 = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		policeman.text = n.ToString ();
		distance = Vector3.Distance (gangster.transform.position, police1.transform.position);
		
	}
	
	
	void Jumpp(){
		gangster.animation.CrossFade("punch");
		
		
		// Starts at most one kill at a time; a is cleared here and set again at kill's end.
		if (distance <= 4.5 && a== true) {
			Debug.Log ("distance of gangssteris =" + distance);
			gangster.transform.LookAt (police1.transform);
			StartCoroutine ("kill");
			a = false;
		}
		
	}
	
	IEnumerator kill()
	{
		yield return new WaitForSeconds(1f);
		
		if (distance <= 4.5) {
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.1f);
			// Example: a policeman at 4.2 when Jumpp ran who is at 4.8 after the waits is missed.
			// kill then goes straight to idle and resets a.
			if (distance <= 4.5) {
				Front5.b=false;
				police1.animation.CrossFade("hit");
				yield return new WaitForSeconds(1f);
				Front5.b=true;
				life--;
				// lifeCount has no initializer here and comes from serialized data. Every hit
				// hides index lifeCount-1, so it must be at least 1 before each hit.
				playerLife[lifeCount-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount--;
				}
				else
				{
					police1.animation.CrossFade("death");
					police1.GetComponent<BoxCollider>().enabled=false;
					police1.GetComponent<Front5>().enabled=false;
					police1.GetComponent<Back5>().enabled=false;
					police1.GetComponent<Left5>().enabled=false;
					police1.GetComponent<Right5>().enabled=false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=5;
					n=5;				
					Front5.b=false;
					Right5.b=false;
					Left5.b=false;
					Back5.b=false;
					
					// The two-second wait delays the handoff; this component disables itself only
					// after Police12 is on.
					yield return new WaitForSeconds(2f);
					police1.animation.enabled=false;
					gangster.GetComponent<Police12>().enabled=true;
					gangster.GetComponent<Police11>().enabled=false;
				}
				
			}
		}
		gangster.animation.CrossFade ("idle");
		yield return new WaitForSeconds(0f);
		
		a = true;
	}
	void  OnControllerColliderHit ( ControllerColliderHit  hit  ) {
		Debug.Log (hit.collider.name);
		if (hit.collider.name == "destination") {
			Debug.Log (hit.collider.name);
			// Shared through the static val, so the success dialog and the cash text update run
			// once per reset.
			if (val == false) {
				val = true;	
				Time.timeScale = 0;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				tmCash.text=PlayerPrefs.GetInt("myCash").ToString(); 
				controls.SetActive (false);
				
			}
		}
		// The fail branch has no guard, so every touch pauses time and requests the dialog again.
		if (hit.collider.tag == "fail") {
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			Time.timeScale = 0;
			controls.SetActive (false);
		}
		
	}
	
}

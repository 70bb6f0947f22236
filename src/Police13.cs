/*
 * Handles the last policeman, again with a 4.5-unit punch range and per-hit icon removal. There is
 * no next policeman to show and no component to hand over to: the final hit hides the life bar,
 * sets n to 7 and clears the Front, Right, Left and Back static flags. Two seconds later it opens
 * the success dialog without pausing time. Touching destination or a fail-tagged collider pauses
 * time and opens the matching dialog, as in the earlier stages.
 */
using UnityEngine;
using System.Collections;

public class Police13 : MonoBehaviour {
	public GameObject controls;
	public GameObject[] cashAnim;
	private static bool val = false;
	private static bool val2 = false;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police;
	public float distance;
	public bool a;
	public GameObject[] playerLife;
	public GameObject lifebar;
	public TextMesh policeman;
	public int lifeCount;
	int life=150;
	public int n;
	// Use this for initialization
	void Start () {
		// n starts at 6 and becomes 7 when this policeman dies.
		n = 6;
		a = true;
		val = false;
		val2 = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		policeman.text = n.ToString ();
		distance = Vector3.Distance (gangster.transform.position, police.transform.position);
		
	}
	
	
	void Jumpp(){
		gangster.animation.CrossFade("punch");
		
		
		// a blocks a second kill until the running one finishes.
		if (distance <= 4.5 && a== true) {
			Debug.Log ("distance of gangssteris =" + distance);
			gangster.transform.LookAt (police.transform);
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
			// A hit lands only if the policeman is still within 4.5 after both waits. Front.b is
			// false for the second of the hit animation.
			if (distance <= 4.5) {
				Front.b=false;
				police.animation.CrossFade("hit");
				yield return new WaitForSeconds(1f);
				Front.b=true;
				life--;
				// Example: with lifeCount 2, hit one hides icon 1 and lifeCount becomes 1. Hit two
				// hides icon 0 and runs the death branch.
				playerLife[lifeCount-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount--;
				}
				else
				{
					police.animation.CrossFade("death");
					lifebar.SetActive(false);
 					n=7;				
					Front.b=false;
					Right.b=false;
					Left.b=false;
					Back.b=false;
					
					yield return new WaitForSeconds(2f);
					// Unlike the destination path, this leaves the controls on; the dialog pays the
					// cash on both.
					GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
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
			// Shared static guard: the first destination touch after a Start shows success, pauses
			// time and hides the controls.
			if (val == false) {
				val = true;	
				Time.timeScale = 0;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				tmCash.text=PlayerPrefs.GetInt("myCash").ToString(); 
				controls.SetActive (false);
				
			}
		}
		if (hit.collider.tag == "fail") {
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			Time.timeScale = 0;
			controls.SetActive (false);
		}
		
	}
	
}

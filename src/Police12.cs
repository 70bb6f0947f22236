/*
 * Handles the punch attack on the policeman that follows Police11, in the same pattern. Each frame
 * stores the gangster-to-police1 distance and shows n. A punch in range with no strike pending
 * starts kill. kill waits one second, plays the punch, waits 0.1 seconds, and lands a hit only if
 * the policeman is still within 4.5. Hits hide playerLife icons from the highest index down. The
 * last one kills police1, shows police2, sets arrowTar and n to 6, and two seconds later enables
 * Police13 and disables this component.
 */
using UnityEngine;
using System.Collections;

public class Police12 : MonoBehaviour {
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
		// n starts at 5 and the final hit raises it to 6.
		n = 5;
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

		
		// Presses while a is false still play the punch animation but start no new kill.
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
		
		// Checked once after the first wait and again after the swing, so the policeman must stay
		// within 4.5 for the whole attack.
		if (distance <= 4.5) {
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.1f);
		if (distance <= 4.5) {
						Front6.b=false;
					police1.animation.CrossFade("hit");
			yield return new WaitForSeconds(1f);
					Front6.b=true;
					life--;
					// Example: with lifeCount 1, the first landed hit hides icon 0 and goes
					// straight to the death branch.
					playerLife[lifeCount-1].SetActive(false);
						if(lifeCount>1)
						{
				lifeCount--;
						}
						else
						{
          					police1.animation.CrossFade("death");
					police1.GetComponent<BoxCollider>().enabled=false;
				police1.GetComponent<Front6>().enabled=false;
							police1.GetComponent<Back6>().enabled=false;
				police1.GetComponent<Left6>().enabled=false;
							police1.GetComponent<Right6>().enabled=false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=6;
							n=6;				
							// The Front6, Right6, Left6 and Back6 static flags are all cleared
							// when the policeman dies. Only Front6.b is restored after an ordinary
							// hit.
							Front6.b=false;
						Right6.b=false;
						Left6.b=false;
						Back6.b=false;

							yield return new WaitForSeconds(2f);
											police1.animation.enabled=false;
					gangster.GetComponent<Police13>().enabled=true;
					gangster.GetComponent<Police12>().enabled=false;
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
			// val is static and only Start clears it, so the success path runs once per Start.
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

/*
 * Handles the gangster's punch against this stage's policeman, with a 4.5-unit range and no
 * sounds. Update refreshes distance and shows n. Jumpp starts kill when the policeman is in range
 * and no strike is pending. kill checks the range again, plays the hit, and hides one playerLife
 * icon per hit. On the last icon it kills police1, shows police2 and lifebar2, and sets
 * TargetPod.arrowTar and n to 4. After two seconds it enables Police11 and disables itself.
 */
using UnityEngine;
using System.Collections;

public class Police10 : MonoBehaviour {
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
		// n starts at 3 and becomes 4 when this policeman dies. The policeman text shows it every
		// frame.
		n = 3;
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
		
		
		// a stays false until kill finishes, so presses in between only replay the punch
		// animation.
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
			// Checked again after the 0.1-second swing; a policeman who has left the 4.5 range by
			// then is not hit.
			if (distance <= 4.5) {
				Front4.b=false;
				police1.animation.CrossFade("hit");
				yield return new WaitForSeconds(1f);
				Front4.b=true;
				life--;
				// Example: with lifeCount 2, the first hit hides icon 1 and leaves lifeCount at 1.
				// The second hit hides icon 0 and takes the death branch.
				playerLife[lifeCount-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount--;
				}
				else
				{
					police1.animation.CrossFade("death");
					police1.GetComponent<BoxCollider>().enabled=false;
					police1.GetComponent<Front4>().enabled=false;
					police1.GetComponent<Back4>().enabled=false;
					police1.GetComponent<Left4>().enabled=false;
					police1.GetComponent<Right4>().enabled=false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=4;
					n=4;				
					Front4.b=false;
					Right4.b=false;
					Left4.b=false;
					Back4.b=false;
					
					yield return new WaitForSeconds(2f);
					police1.animation.enabled=false;
					// Police11 is enabled before this component is disabled. The coroutine still
					// goes on to reset a.
					gangster.GetComponent<Police11>().enabled=true;
					gangster.GetComponent<Police10>().enabled=false;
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
			// val is static, so once any Police10 shows success, later destination touches do
			// nothing until a Start clears it.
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

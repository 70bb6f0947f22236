/*
 * Runs a close-combat round between gangster and police1 along the same steps as Kill_2, then
 * passes control to Kill_5. Update keeps distance to police1 current. Each attack method plays an
 * animation, schedules a delayed sound behind s, s1 or s2, and starts a kill coroutine when
 * distance is at most 0.9 and a is true. Landed hits hide playerLife markers one by one. The last
 * one disables police1's collider and its Front1, Back1, Left1 and Right1 components, activates
 * police2 and lifebar2, and sets TargetPod.arrowTar to 2 and n to 1. After 2 s it enables Kill_5
 * and disables this component. Destination and fail contacts freeze time and open the matching
 * dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Kill_4 : MonoBehaviour {
	public GameObject controls;
	public GameObject[] cashAnim;
	public AudioClip punchSound;
	public AudioClip sticksound;
	public AudioClip hitsound;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police1;
	public GameObject police2;
	public GameObject round;
	public float distance;
	/// <summary>
	/// Reopened only at the end of a kill coroutine; while false, attacks still animate and sound
	/// but deal no damage.
	/// </summary>
	public bool a;
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	/// <summary>
	/// Must start at 1 or more, because it is used as playerLife[lifeCount - 1] and only lowered
	/// while above 1. With 2, the first hit hides index 1, and the second hides index 0 and knocks
	/// police1 down.
	/// </summary>
	public int lifeCount;
	static bool val2;
	/// <summary>
	/// Shared by every Kill_4 instance and separate from the val in Kill_2 and Kill_3, since each
	/// class declares its own static.
	/// </summary>
	static bool val = false;
	int life=150;
	public int n;
	void Start () {
		// n is 0 until the knockdown sets it to 1; Update writes it to policeman every frame.
		n = 0;
		a = true;
		val = false;
		val2 = false;
		this.s=true;
		s1=true;
		s2=true;
	}	
	void Update () {
		policeman.text = n .ToString ();
		// Only police1 is measured; police2, activated at the knockdown, is never the target of
		// this component.
		distance = Vector3.Distance (gangster.transform.position, police1.transform.position);
	}
	void Jumpp(){
		gangster.animation.CrossFade ("punch");
		if(this.s){
			StartCoroutine ("sound");
		}
		if(distance<=0.9 && a){
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill");
			a=false;
		}
	}
	void Jumpp3(){
		gangster.animation.CrossFade ("leg");
		if(s2){
			StartCoroutine ("sound2");
		}
		if(distance<=0.9 && a){
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill3");
			a=false;
		}
	}
	IEnumerator sound2(){
		s2 = false;
		yield return new WaitForSeconds(0.2f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s2 = true;
	}
	/// <summary>
	/// Plays punchSound 0.5 s after the call; s stays false meanwhile, so overlapping calls start
	/// no extra coroutine.
	/// </summary>
	IEnumerator sound(){
		this.s = false;
		yield return new WaitForSeconds(0.5f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		this.s = true;
	}
	void Jumpp2(){
		gangster.animation.CrossFade ("stick");
		if(s1){
			StartCoroutine ("sound1");
		}
		if(distance<=0.9 && a){
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill2");
			a=false;
		}
	}
	IEnumerator sound1(){
		s1 = false;
		yield return new WaitForSeconds(1.1f);
		audio.clip=sticksound;
		audio.PlayOneShot(sticksound);
		s1 = true;
	}
	IEnumerator kill(){
		// Waits 1 s, then checks range, pauses 0.01 s and checks again; only if both checks pass
		// does police1 react and a marker disappear 1 s later.
		yield return new WaitForSeconds(1f);
		if(distance <= 0.9){
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.01f);
			if(distance<=0.9){
				Front1.b = false;
				police1.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front1.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police1.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					police1.GetComponent<BoxCollider> ().enabled = false;
					police1.GetComponent<Front1>().enabled = false;
					police1.GetComponent<Back1>().enabled = false;
					police1.GetComponent<Left1>().enabled = false;
					police1.GetComponent<Right1>().enabled = false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar = 2;
					n = 1;
					Front1.b = false;
					Right1.b = false;
					Left1.b = false;
					Back1.b = false;
					// The 2 s wait lets the death animation play; then round is hidden, the
					// Animation component on police1 is disabled and Kill_5 takes over.
					yield return new WaitForSeconds(2f);
					round.SetActive(false);
					police1.GetComponent<Animation>().enabled=false;
					gangster.GetComponent<Kill_5>().enabled = true;
					gangster.GetComponent<Kill_4>().enabled = false;
				}
			}
		}
		// Shared exit for the miss, hit and knockdown paths: return to idle and reopen a.
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	/// <summary>
	/// Stick version of kill with a 0.1 s pause; the leg version below uses 0.05 s.
	/// </summary>
	IEnumerator kill2(){
		yield return new WaitForSeconds(1f);
		if(distance <= 0.9){
			gangster.animation.CrossFade("stick");
			yield return new WaitForSeconds(0.1f);
			if(distance<=0.9){
				Front1.b = false;
				police1.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front1.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police1.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					police1.GetComponent<BoxCollider> ().enabled = false;
					police1.GetComponent<Front1>().enabled = false;
					police1.GetComponent<Back1>().enabled = false;
					police1.GetComponent<Left1>().enabled = false;
					police1.GetComponent<Right1>().enabled = false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar = 2;
					n = 1;
					Front1.b = false;
					Right1.b = false;
					Left1.b = false;
					Back1.b = false;
					yield return new WaitForSeconds(2f);
					round.SetActive(false);
					police1.GetComponent<Animation>().enabled=false;
					gangster.GetComponent<Kill_5>().enabled = true;
					gangster.GetComponent<Kill_4>().enabled = false;
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	IEnumerator kill3(){
		yield return new WaitForSeconds(1f);
		if(distance <= 0.9){
			gangster.animation.CrossFade("leg");
			yield return new WaitForSeconds(0.05f);
			if(distance<=0.9){
				Front1.b = false;
				police1.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front1.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police1.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					police1.GetComponent<BoxCollider> ().enabled = false;
					police1.GetComponent<Front1>().enabled = false;
					police1.GetComponent<Back1>().enabled = false;
					police1.GetComponent<Left1>().enabled = false;
					police1.GetComponent<Right1>().enabled = false;
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar = 2;
					n = 1;
					Front1.b = false;
					Right1.b = false;
					Left1.b = false;
					Back1.b = false;
					yield return new WaitForSeconds(2f);
					round.SetActive(false);
					police1.GetComponent<Animation>().enabled=false;
					gangster.GetComponent<Kill_5>().enabled = true;
					gangster.GetComponent<Kill_4>().enabled = false;
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	/// <summary>
	/// CharacterController contact callback. Setting timeScale to 0 here also stalls any pending
	/// WaitForSeconds in the kill and sound coroutines.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
		Debug.Log (hit.collider.name);
		if (hit.collider.name == "destination") {
			Debug.Log (hit.collider.name);
			if (!val) {
				val = true;
				Time.timeScale = 0.0f;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				tmCash.text = PlayerPrefs.GetInt ("myCash").ToString ();
				controls.SetActive (false);
			}
		}
		// Fail contacts are not guarded by val, so each one calls Dia_Failed and pauses again.
		if (hit.collider.tag =="fail") {
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale = 0.0f;
			controls.SetActive(false);
		}
	}
}

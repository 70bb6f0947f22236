/*
 * Runs the close-combat round against police that Kill_2 enables on the gangster. Update refreshes
 * distance every frame. The attack methods play an animation, schedule a delayed sound behind s,
 * s1 or s2, and start a kill coroutine when distance is at most 0.9 and a is true. Each landed hit
 * hides one playerLife marker. The last one plays the death animation on police, hides lifebar,
 * sets n to 3 and sets Front.b, Right.b, Left.b and Back.b to false. Unlike Kill_2, no component
 * is enabled or disabled afterwards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Final close-combat stage against police. Knocking out the last marker shows the success dialog
/// after 2 s, which pays the cash as on the destination path.
/// </summary>
public class Kill_3 : MonoBehaviour {
	public GameObject controls;
	public GameObject[] cashAnim;
	public AudioClip punchSound;
	public AudioClip sticksound;
	public AudioClip hitsound;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police;
	public float distance;
	public bool a;
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar;
	public TextMesh policeman;
	/// <summary>
	/// Each landed hit hides playerLife[lifeCount - 1], so it must start between 1 and
	/// playerLife.Length; with 2, the second landed hit ends the fight.
	/// </summary>
	public int lifeCount;
	static bool val2;
	static bool val = false;
	int life=150;
	public int n;
	void Start () {
		// Start runs the first time this component is enabled, resetting val and the sound flags;
		// n starts at 2, the value Kill_2 shows after its knockdown.
		n = 2;
		a = true;
		val = false;
		val2 = false;
		this.s=true;
		s1=true;
		s2=true;
	}	
	void Update () {
		policeman.text = n .ToString ();
		distance = Vector3.Distance (gangster.transform.position, police.transform.position);
	}
	void Jumpp(){
		gangster.animation.CrossFade ("punch");
		if(this.s){
			StartCoroutine ("sound");
		}
		// Only the damage step depends on range and a; animation and sound play regardless.
		if(distance<=0.9 && a){
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police.transform);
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
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill3");
			a=false;
		}
	}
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
			gangster.transform.LookAt(police.transform);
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
	IEnumerator sound2(){
		s2 = false;
		yield return new WaitForSeconds(0.2f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s2 = true;
	}
	IEnumerator kill(){
		yield return new WaitForSeconds(1f);
		// Range is rechecked after the 1 s wait and after the 0.01 s pause; leaving 0.9 at either
		// check skips to the idle fade.
		if(distance <= 0.9){
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.01f);
			if(distance<=0.9){
				Front.b = false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				// lifeCount stays at 1 on the last hit, so index 0 is the final marker hidden.
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n = 3;
					Front.b = false;
					Right.b = false;
					Left.b = false;
					Back.b = false;
					// The success dialog comes 2 s after the death animation starts; this path
					// leaves timeScale and controls unchanged, unlike the destination contact
					// below.
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
			}
		}
		// Reached after a miss, a normal hit or the last hit, so a is set again in every case.
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	/// <summary>
	/// Stick variant of kill: same steps with a 0.1 s pause before the second range check.
	/// </summary>
	IEnumerator kill2(){
		yield return new WaitForSeconds(1f);
		if(distance <= 0.9){
			gangster.animation.CrossFade("stick");
			yield return new WaitForSeconds(0.1f);
			if(distance<=0.9){
				Front.b = false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n = 3;
					Front.b = false;
					Right.b = false;
					Left.b = false;
					Back.b = false;
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	/// <summary>
	/// Leg variant with a 0.05 s pause.
	/// </summary>
	IEnumerator kill3(){
		yield return new WaitForSeconds(1f);
		if(distance <= 0.9){
			gangster.animation.CrossFade("leg");
			yield return new WaitForSeconds(0.05f);
			if(distance<=0.9){
				Front.b = false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b = true;
				life = life - 1; 
				playerLife[lifeCount - 1].SetActive(false);
				if (lifeCount > 1) {
					lifeCount = lifeCount - 1;
				}else{
					police.animation.CrossFade ("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n = 3;
					Front.b = false;
					Right.b = false;
					Left.b = false;
					Back.b = false;
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds (0f);
		a = true;
	}
	/// <summary>
	/// Unity calls this when the CharacterController on this object touches a collider while
	/// moving.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
		Debug.Log (hit.collider.name);
		if (hit.collider.name == "destination") {
			Debug.Log (hit.collider.name);
			// val is static and reset in Start, so repeated contacts pay only once.
			if (!val) {
				val = true;
				Time.timeScale = 0.0f;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				tmCash.text = PlayerPrefs.GetInt ("myCash").ToString ();
				controls.SetActive (false);
			}
		}
		// Unlike the destination branch, this has no val guard, so every fail contact calls
		// Dia_Failed again.
		if (hit.collider.tag =="fail") {
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale = 0.0f;
			controls.SetActive(false);
		}
	}
}

/*
 * Runs a gangster-versus-police melee fight and the level's end triggers. Jumpp, Jumpp2 and Jumpp3
 * (punch, stick, leg) each play an attack animation and start a delayed sound, and when the
 * gangster is within 0.9 units of police1 and no strike is pending, they start a kill coroutine.
 * Update refreshes that distance every frame, and the kill coroutines check it again after their
 * waits. Each landed hit hides one playerLife icon. When the last icon goes, police1 dies, police2
 * and its life bar appear, and after two seconds this component hands control to Police3.
 */
using UnityEngine;
using System.Collections;

public class Police2 : MonoBehaviour {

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
	/// Strike gate: false while a kill coroutine is pending, so that only one hit can be queued at
	/// a time. Each kill coroutine sets it back to true at its end.
	/// </summary>
	public bool a;
	/// <summary>
	/// s, s1 and s2 guard the punch, stick and leg sound coroutines, so that repeated presses
	/// during a delay don't stack more sounds.
	/// </summary>
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	/// <summary>
	/// One-based count of remaining life icons, used as playerLife[lifeCount-1]. It must stay
	/// between 1 and playerLife.Length, or that lookup throws.
	/// </summary>
	public int lifeCount;
	int life = 150;
	static bool val2;
	/// <summary>
	/// Static, so it outlives this instance. It makes the success dialog fire only once.
	/// </summary>
	static bool val=false;
	public   int  n;
	/// <summary>
	/// Resets the statics here because static values persist across scene reloads, unlike instance
	/// fields.
	/// </summary>
	void Start () {
		n=1;
		a = true;
		val = false;
		val2 = false;
		s=true;
		s1 = true;
		s2 = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Shows the current opponent number: 1, then 2 after police1 dies.
		policeman.text = n.ToString();
		distance = Vector3.Distance(gangster.transform.position,police1.transform.position);

	}

	void Jumpp()
	{

		gangster.animation.CrossFade("punch");
		if(s){
			StartCoroutine("sound");
		}

		// 0.9 is the reach for a hit. When it fails, only the animation and sound play.
		if(distance <= 0.9 && a==true){

			Debug.Log("distance of gangssteris ="+distance);

			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill");
			a = false;
		}

	}
	/// <summary>
	/// Waits 0.2 s before the leg sound. The punch sound waits 0.5 s and the stick sound 1.1 s.
	/// </summary>
	IEnumerator sound2()
	{
		s2 = false;
		yield return new WaitForSeconds(0.2f);
		audio.clip = punchSound;
		audio.PlayOneShot(punchSound);
		s2 = true;
	}

	void Jumpp3()
	{
		
		gangster.animation.CrossFade("leg");
		if(s2){
			StartCoroutine("sound2");
		}
		
		if(distance <= 0.9 && a==true){
			
			Debug.Log("distance of gangssteris ="+distance);
			
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill3");
			a = false;
		}
		
	}
	
	
	IEnumerator sound()
	{
		s = false;
		yield return new WaitForSeconds(0.5f);
		audio.clip = punchSound;
		audio.PlayOneShot(punchSound);
		s = true;
	}
	
	
	void Jumpp2()
	{
		
		gangster.animation.CrossFade("stick");
		
		
		if(s1){
			StartCoroutine("sound1");
		}
		
		if(distance <= 0.9 && a==true){
			
			Debug.Log("distance of gangssteris ="+distance);
			
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill2");
			a = false;
		}
		
	}
	
	
	IEnumerator sound1()
	{
		s1 = false;
		yield return new WaitForSeconds(1.1f);
		audio.clip = sticksound;
		audio.PlayOneShot(sticksound);
		s1 = true;
	}

	IEnumerator kill()
	{
		
		// Rechecks distance after the wind-up, so a target that has moved out of reach takes no
		// hit.
		yield return new WaitForSeconds(1.0f);
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.01f);
			if(distance <= 0.9)
			{
				// Front2.b stays false during the one-second hit reaction and is restored
				// afterwards.
				Front2.b = false;
				police1.animation.CrossFade("hit");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1.0f);
				Front2.b = true;
				life=life-1;
				// Example: with lifeCount 3, element 2 is hidden and lifeCount becomes 2. With
				// lifeCount 1, element 0 is hidden and the death branch runs instead.
				playerLife[lifeCount-1].SetActive(false);

				if(lifeCount>1)
				{
					lifeCount = lifeCount-1;
				}
				else
				{
				
					police1.animation.CrossFade("death");
					audio.clip = hitsound;
					audio.PlayOneShot(hitsound);

					// Turns off police1's collider and its four direction components, so the dead
					// officer no longer reacts.
					police1.GetComponent<BoxCollider>().enabled = false;
					police1.GetComponent<Front2>().enabled = false;
					police1.GetComponent<Back2>().enabled = false;
					police1.GetComponent<Left2>().enabled = false;
					police1.GetComponent<Right2>().enabled = false;

					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=3;
					n = 2;
					Front2.b = false;
					Right2.b = false;
					Left2.b = false;
					Back2.b = false;
				
					// Time.timeScale 0 would also stall this wait, since WaitForSeconds uses
					// scaled time.
					yield return new WaitForSeconds(2.0f);

					round.SetActive(false);
					police1.GetComponent<Animation>().enabled = false;
					gangster.GetComponent<Police3>().enabled = true;
					// Disabling a MonoBehaviour doesn't stop its running coroutines, so the idle
					// crossfade and the reset of a below still run.
					gangster.GetComponent<Police2>().enabled = false;
				}


			}
		}

		// Reached whether or not the hit landed, so every attack ends by re-arming a.
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true;
	}

	/// <summary>
	/// Same flow as kill with the stick animation and a 0.1 s second check. kill3 uses leg and 0.05
	/// s.
	/// </summary>
	IEnumerator kill2()
	{
		
		yield return new WaitForSeconds(1.0f);
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("stick");
			yield return new WaitForSeconds(0.1f);
			if(distance <= 0.9)
			{
				Front2.b = false;
				police1.animation.CrossFade("hit");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1.0f);
				Front2.b = true;
				life=life-1;
				playerLife[lifeCount-1].SetActive(false);

				if(lifeCount>1)
				{
					lifeCount = lifeCount-1;
				}
				else
				{
					
					police1.animation.CrossFade("death");
					audio.clip = hitsound;
					audio.PlayOneShot(hitsound);
					
					police1.GetComponent<BoxCollider>().enabled = false;
					police1.GetComponent<Front2>().enabled = false;
					police1.GetComponent<Back2>().enabled = false;
					police1.GetComponent<Left2>().enabled = false;
					police1.GetComponent<Right2>().enabled = false;
					
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=3;
					n = 2;
					Front2.b = false;
					Right2.b = false;
					Left2.b = false;
					Back2.b = false;
				
					yield return new WaitForSeconds(2.0f);
					round.SetActive(false);
					police1.GetComponent<Animation>().enabled = false;
					gangster.GetComponent<Police3>().enabled = true;
					gangster.GetComponent<Police2>().enabled = false;
				}
			}
		}
		
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true;
	}

	IEnumerator kill3()
	{
		
		yield return new WaitForSeconds(1.0f);
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("leg");
			yield return new WaitForSeconds(0.05f);
			if(distance <= 0.9)
			{
				Front2.b = false;
				police1.animation.CrossFade("hit");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1.0f);
				Front2.b = true;
				life=life-1;
				playerLife[lifeCount-1].SetActive(false);

				if(lifeCount>1)
				{
					lifeCount = lifeCount-1;
				}
				else
				{
					
					police1.animation.CrossFade("death");
					audio.clip = hitsound;
					audio.PlayOneShot(hitsound);
					
					police1.GetComponent<BoxCollider>().enabled = false;
					police1.GetComponent<Front2>().enabled = false;
					police1.GetComponent<Back2>().enabled = false;
					police1.GetComponent<Left2>().enabled = false;
					police1.GetComponent<Right2>().enabled = false;
					
					police2.SetActive(true);
					lifebar1.SetActive(false);
					lifebar2.SetActive(true);
					TargetPod.arrowTar=3;
					n = 2;
					Front2.b = false;
					Right2.b = false;
					Left2.b = false;
					Back2.b = false;
					
				
					yield return new WaitForSeconds(2.0f);
					round.SetActive(false);
					police1.GetComponent<Animation>().enabled = false;
					gangster.GetComponent<Police3>().enabled = true;
					gangster.GetComponent<Police2>().enabled = false;
				}
			}
		}

		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true;
	}

	/// <summary>
	/// Called when the CharacterController on this object touches a collider while moving.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){

		Debug.Log(hit.collider.name);
		if (hit.collider.name =="destination") {
			Debug.Log(hit.collider.name);
			if (val == false) {
					val = true;
					// Pausing time stops gameplay behind the dialog. controls is hidden so no
					// further input reaches the game.
					Time.timeScale = 0f;
					GameObject.FindWithTag ("MainCamera").GetComponent <GameDialogs>().Dia_Success ();
					tmCash.text = PlayerPrefs.GetInt("myCash").ToString();

					controls.SetActive (false);
				}
		}
		// This branch has no val guard, so it runs on every reported contact with a fail object.
		if (hit.collider.tag=="fail")
		{
			GameObject.FindWithTag ("MainCamera").GetComponent <GameDialogs>().Dia_Failed ();
			Time.timeScale = 0f;
			controls.SetActive(false);
		}

	}
}

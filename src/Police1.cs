/*
 * Drives the gangster's melee attacks on the first policeman and passes control to the next stage
 * once that policeman runs out of lives. Update refreshes the gangster-to-police1 distance every
 * frame. Jumpp, Jumpp2 and Jumpp3 each play an animation and a delayed sound. When police1 is
 * within 0.9 units and no strike is pending, they also start a kill coroutine that checks the
 * range again before the hit lands. Each landed hit hides one playerLife icon. The last one plays
 * the death, turns off police1's collider and components, shows police2 and lifebar2, then enables
 * Police2 and disables this component. Touching a collider named destination or tagged fail pauses
 * time and opens the success or failed dialog.
 */
using UnityEngine;
using System.Collections;

public class Police1 : MonoBehaviour {
	public GameObject controls;
	public GameObject[] cashAnim;
	/// <summary>
	/// Static, so every Police1 instance shares it. It lets the destination branch run once until
	/// Start clears it again.
	/// </summary>
	private static bool val = false;
	private static bool val2 = false;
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
	/// Gates strikes. A Jumpp variant starts a kill coroutine only while a is true and clears it at
	/// once. Each kill coroutine sets it back at its end, so at most one kill coroutine runs at a
	/// time.
	/// </summary>
	public bool a;
	/// <summary>
	/// s, s1 and s2 stop the punch, stick and leg sound coroutines from stacking. Each flag is
	/// false while its coroutine waits and true again after the sound plays.
	/// </summary>
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	/// <summary>
	/// Number of playerLife icons still shown, used as a 1-based index. It has no initializer here,
	/// so its starting value comes from serialized data. It must lie between 1 and
	/// playerLife.Length when a hit lands.
	/// </summary>
	public int lifeCount;
	int life=150;
	/// <summary>
	/// Written into the policeman text every frame. Start sets it to 0 and the final hit sets it to
	/// 1.
	/// </summary>
	public int n;
	// Use this for initialization
	void Start () {
		n = 0;
		a = true;
		val = false;
		val2 = false;
		s = true;
		s1=true;
		s2 = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		policeman.text = n.ToString ();
		// The kill coroutines read this field again after each wait, so they see where the
		// policeman is now, not where he was when the attack began.
		distance = Vector3.Distance (gangster.transform.position, police1.transform.position);
	}

	
	void Jumpp(){
		gangster.animation.CrossFade("punch");

		// Because s stays false during the 0.5-second wait, repeated presses within that window
		// play a single punch sound.
		if (s) {
						StartCoroutine ("sound");
				}
		// Example: at distance 0.8 with a true, kill starts and a becomes false. A second press
		// before kill ends only replays the animation and possibly a sound.
		if (distance <= 0.9 && a== true) {
				Debug.Log ("distance of gangssteris =" + distance);
			gangster.transform.LookAt (police1.transform);
										StartCoroutine ("kill");
					a = false;
				}
		
	}
	IEnumerator sound2()
	{
		s2 = false;
		// Waits 0.2 seconds, shorter than the 0.5 seconds in sound and the 1.1 seconds in sound1.
		// The clip assignment only sets audio.clip; PlayOneShot is what plays the sound.
		yield return new WaitForSeconds(0.2f);
		audio.clip = punchSound;
		audio.PlayOneShot(punchSound);
		s2 = true;
		}
	void Jumpp3(){
		gangster.animation.CrossFade("leg");
		
		if (s2) {
						StartCoroutine ("sound2");
				}
		if (distance <= 0.9 && a== true) {
			Debug.Log ("distance of gangssteris =" + distance);
			gangster.transform.LookAt (police1.transform);
			StartCoroutine ("kill3");
			a = false;
		}
	}
	IEnumerator sound(){
		s = false; 
		yield return new WaitForSeconds(0.5f);
				audio.clip = punchSound;
				audio.PlayOneShot (punchSound);
		s = true;
				}
	void Jumpp2(){
		gangster.animation.CrossFade("stick");


		if (s1) {
						StartCoroutine ("sound1");
				}
		if (distance <= 0.9 && a== true) {
			Debug.Log ("distance of gangssteris =" + distance);
			gangster.transform.LookAt (police1.transform);
			StartCoroutine ("kill2");
			a = false;
		}
	}
		IEnumerator sound1(){
		s1 = false; 
		yield return new WaitForSeconds(1.1f);
		audio.clip = sticksound;
		audio.PlayOneShot(sticksound);
		s1=true;
		}
	
	/// <summary>
	/// Settles a punch one second after it is thrown. Distance is checked again before and after
	/// the swing, so a policeman who has moved beyond 0.9 by then takes no damage.
	/// </summary>
	IEnumerator kill()
	{
		yield return new WaitForSeconds(1f);

		if (distance <= 0.9) {
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.01f);
		if (distance <= 0.9) {
			// The static Front1.b is false for the second the hit animation plays and true
			// afterwards. The death branch then clears it together with Right1.b, Left1.b and
			// Back1.b.
			Front1.b=false;
					police1.animation.CrossFade("hit");
			audio.clip = hitsound;
			audio.PlayOneShot(hitsound);
			yield return new WaitForSeconds(1f);
					Front1.b=true;
					life--;
					// The icon at lifeCount-1 is hidden before the count drops. Example: with
					// lifeCount 3, hits hide icons 2, 1 and 0. On the third hit lifeCount is
					// already 1, so the else branch runs.
					playerLife[lifeCount-1].SetActive(false);
						if(lifeCount>1)
						{
				lifeCount--;
						}
						else
						{
                            n = 1;
          					police1.animation.CrossFade("death");
							audio.clip = hitsound;
							audio.PlayOneShot(hitsound);
							// Turns off the dead policeman's box collider and his Front1, Back1,
							// Left1 and Right1 components before police2 and its life bar are
							// shown.
							police1.GetComponent<BoxCollider>().enabled=false;
							police1.GetComponent<Front1>().enabled=false;
							police1.GetComponent<Back1>().enabled=false;
							police1.GetComponent<Left1>().enabled=false;
							police1.GetComponent<Right1>().enabled=false;
							police2.SetActive(true);
							lifebar1.SetActive(false);
							lifebar2.SetActive(true);
							TargetPod.arrowTar=2;
							Front1.b=false;
							Right1.b=false;
							Left1.b=false;
							Back1.b=false;
							
							// The two-second wait comes before round is hidden and Police2 is
							// enabled. Coroutines keep running after their component is disabled,
							// so this one still reaches the idle animation and resets a.
							yield return new WaitForSeconds(2f);
							round.SetActive(false);
							police1.animation.enabled=false;
							gangster.GetComponent<Police2>().enabled=true;
							gangster.GetComponent<Police1>().enabled=false;
						}
						
			}

		}
		gangster.animation.CrossFade ("idle");
		// Yielding WaitForSeconds(0f) puts the reset of a off to a later frame.
		yield return new WaitForSeconds(0f);

		a = true;
	}
	/// <summary>
	/// Same as kill, but with the stick animation and a 0.1-second gap between the swing and the
	/// second range check. kill3 uses the leg animation and 0.05 seconds.
	/// </summary>
	IEnumerator kill2()
	{
		yield return new WaitForSeconds(1f);

		if (distance <= 0.9) {
			gangster.animation.CrossFade("stick");
			yield return new WaitForSeconds(0.1f);
		if (distance <= 0.9) {
			Front1.b=false;
					police1.animation.CrossFade("hit");
			audio.clip = hitsound;
			audio.PlayOneShot(hitsound);
			yield return new WaitForSeconds(1f);
					Front1.b=true;
					life--;
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount>1)
					{
						lifeCount--;
					}
					else
					{
                n = 1;
				police1.animation.CrossFade("death");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				police1.GetComponent<BoxCollider>().enabled=false;
				police1.GetComponent<Front1>().enabled=false;
				police1.GetComponent<Back1>().enabled=false;
				police1.GetComponent<Left1>().enabled=false;
				police1.GetComponent<Right1>().enabled=false;
				police2.SetActive(true);
				lifebar1.SetActive(false);
				lifebar2.SetActive(true);
				TargetPod.arrowTar=2;
							Front1.b=false;
							Right1.b=false;
							Left1.b=false;
							Back1.b=false;
				
				yield return new WaitForSeconds(2f);
				round.SetActive(false);
				police1.animation.enabled=false;
				gangster.GetComponent<Police2>().enabled=true;
				gangster.GetComponent<Police1>().enabled=false;
			}
			
		}
		}

		gangster.animation.CrossFade ("idle");
		yield return new WaitForSeconds(0f);
		
		a = true;
	}
	IEnumerator kill3()
	{
		yield return new WaitForSeconds(1f);

		if (distance <= 0.9) {
			gangster.animation.CrossFade("leg");
			yield return new WaitForSeconds(0.05f);
		if (distance <= 0.9) {
			Front1.b=false;
					police1.animation.CrossFade("hit");
		audio.clip = hitsound;
		audio.PlayOneShot(hitsound);
			yield return new WaitForSeconds(1f);
					Front1.b=true;
					life--;
				playerLife[lifeCount-1].SetActive(false);
							if(lifeCount>1)
							{
				lifeCount--;
							}
							else
							{
                n = 1;
									police1.animation.CrossFade("death");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				police1.GetComponent<BoxCollider>().enabled=false;
				police1.GetComponent<Front1>().enabled=false;
				police1.GetComponent<Back1>().enabled=false;
				police1.GetComponent<Left1>().enabled=false;
				police1.GetComponent<Right1>().enabled=false;
				police2.SetActive(true);
				lifebar1.SetActive(false);
				lifebar2.SetActive(true);
				TargetPod.arrowTar=2;
								Front1.b=false;
								Right1.b=false;
								Left1.b=false;
								Back1.b=false;
								
								yield return new WaitForSeconds(2f);
								round.SetActive(false);
								police1.animation.enabled=false;
								gangster.GetComponent<Police2>().enabled=true;
								gangster.GetComponent<Police1>().enabled=false;
							}
			
		}
		}
		gangster.animation.CrossFade ("idle");
		yield return new WaitForSeconds(0f);
		
		a = true;
	}


	/// <summary>
	/// Only the first destination touch shows success, because val stays true afterwards. The fail
	/// tag has no such guard, so every touch requests the failed dialog. Setting Time.timeScale to
	/// 0 also stalls any WaitForSeconds in running coroutines.
	/// </summary>
	void  OnControllerColliderHit ( ControllerColliderHit  hit  ) {
		Debug.Log (hit.collider.name);
		if (hit.collider.name == "destination") {
						Debug.Log (hit.collider.name);
						if (val == false) {
								val = true;	
								Time.timeScale = 0;
								GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
								// Shows the saved myCash value, read after Dia_Success has been
								// called.
								tmCash.text = PlayerPrefs.GetInt ("myCash").ToString ();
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

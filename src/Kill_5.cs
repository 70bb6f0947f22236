/*
 * Runs a melee fight between the gangster and the first policeman, then hands the fight over to a
 * Kill_6 component. Update keeps the gangster to police1 distance current and shows n on the
 * policeman label. Each of the three attacks (punch, stick, leg) plays an animation and a delayed
 * sound. When within 0.9 units and no hit is pending, an attack also starts a coroutine that
 * rechecks range before landing a hit. Hits hide life icons, and the last one kills police1 and
 * brings in police2. Touching the destination or a fail-tagged object pauses the game and shows
 * the matching dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Kill_5 : MonoBehaviour {

	public GameObject controls;
	public GameObject[] cashAnim;
	public AudioClip punchSound ;
	public AudioClip sticksound; 
	public AudioClip hitsound; 
	public TextMesh tmCash;
	private int life = 150;
	public GameObject gangster;
	public GameObject police1;
	public GameObject police2;
	public GameObject round;
	public float distance;
	/// <summary>
	/// Cleared when a kill coroutine starts and set back at its end, so only one hit sequence runs
	/// at a time across all three attacks.
	/// </summary>
	public bool a;
	/// <summary>
	/// Each of s, s1 and s2 is false while its sound coroutine waits, so repeated calls during the
	/// delay don't stack extra sounds.
	/// </summary>
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	/// <summary>
	/// Count of life icons still shown; each hit hides playerLife[lifeCount-1], so it must be
	/// between 1 and playerLife.Length when a hit lands.
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// Static, so shared by every Kill_5 instance; Start resets both, and val lets the success
	/// branch run only once until then.
	/// </summary>
	private static bool val = false;
	private static bool val2 = false;
	/// <summary>
	/// Set to 2 when police1 dies, which changes the label Update writes.
	/// </summary>
	public int n;

	void Start () {

		n = 1;
		a = true;
		val = false;
		val2 = false;
		s = true;
		s1 = true;
		s2 = true;

	}
	void Update () {

		policeman.text = n.ToString ();

		// Only police1 is measured, and every range check in the attacks and coroutines reads this
		// cached value.
		distance = Vector3.Distance (gangster.transform.position, police1.transform.position);
	}

	/// <summary>
	/// The animation always plays, but a hit sequence starts only when in range and a is true; a is
	/// cleared at once so later calls can't start a second one.
	/// </summary>
	void Jumpp()
		{

		gangster.animation.CrossFade("punch");
		if (s ) 
		{
		StartCoroutine(sound());
		}
		if(distance <= 0.9 && a )
			{
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine(kill());
			a = false;
			}
		}



	/// <summary>
	/// Same flow as Jumpp with the leg animation, a 0.2 s sound and kill3.
	/// </summary>
	void Jumpp3()
	{
		
		gangster.animation.CrossFade("leg");
		if (s2 ) 
		{
			StartCoroutine(sound2());
		}
		if(distance <= 0.9 && a )
		{
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine(kill3());
			a = false;
		}
	}

	/// <summary>
	/// The punch clip is reused for the leg attack; the wait is in scaled time.
	/// </summary>
	IEnumerator sound2()
	{
		s2 = false;
		yield return new WaitForSeconds(0.2f);
		audio.clip = punchSound ; 
		audio.PlayOneShot (punchSound) ;
		s2=true;
	}
	IEnumerator sound()
	{
		s = false;
		yield return new WaitForSeconds(0.5f);
		audio.clip = punchSound ; 
		audio.PlayOneShot (punchSound) ;
		s=true;
	}
	void Jumpp2()
	{

		gangster.animation.CrossFade("stick");
		if (s1 ) 
					{
						StartCoroutine(sound1());
					}
		if(distance <= 0.9 && a )
		{
		Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police1.transform);
		StartCoroutine(kill2());
		a = false;
		}
	}
	/// <summary>
	/// The stick sound has the longest delay, 1.1 s.
	/// </summary>
	IEnumerator sound1()
	{
		s1 = false;
		yield return new WaitForSeconds(1.1f);
		audio.clip = sticksound ; 
		audio.PlayOneShot (sticksound) ;
		s1=true;
	}
	/// <summary>
	/// Range is rechecked after 1 s and after the short follow-up wait, so if police1 gets beyond
	/// 0.9 units in between, no hit lands and the gangster only returns to idle. Example with
	/// lifeCount 3: hits hide playerLife[2], then [1], and the third hides [0] and takes the death
	/// branch.
	/// </summary>
	IEnumerator kill()
	{
		yield return new WaitForSeconds(1f);
		if (distance <= 0.9)
					{
		gangster.animation.CrossFade("punch");
		yield return new WaitForSeconds(0.01f);
						if(distance <= 0.9 )
							{
								// Front2.b is false only while the hit animation plays and is
								// restored before the hit is counted.
								Front2.b = false ; 
								police1.animation.CrossFade("hit");
								audio.clip = hitsound ; 
								audio.PlayOneShot (hitsound) ;
								yield return new WaitForSeconds(1f);
								Front2.b = true ; 
								life --;
								playerLife[lifeCount-1].SetActive(false);
								if(lifeCount >1 )
									{
								lifeCount --;
									}
								else
									{
										// Death branch: police1 loses its collider and its four
										// direction components, police2 and the second life bar
										// appear, and the static b flag of each of those four
										// classes is cleared.
										police1.animation.CrossFade("death");
										audio.clip = hitsound ; 
										audio.PlayOneShot (hitsound) ;
										police1.GetComponent<BoxCollider>().enabled = false;
										police1.GetComponent<Front2>().enabled = false ;
										police1.GetComponent<Back2>().enabled = false;
										police1.GetComponent<Left2>().enabled = false;
										police1.GetComponent<Right2>().enabled = false;
										police2.SetActive(true);
										lifebar1.SetActive(false);
										lifebar2.SetActive(true);
										TargetPod.arrowTar = 3;
										n =2;
										Front2.b = false ; 
										Right2.b = false ; 
										Left2.b = false ; 
										Back2.b = false ; 
										yield return new WaitForSeconds(2f);
										round.SetActive(false);
										police1.GetComponent<Animation>().enabled = false;
										// Disabling this component does not stop the running
										// coroutine, so it still plays idle and resets a below.
										gangster.GetComponent<Kill_6>().enabled = true;
										gangster.GetComponent<Kill_5>().enabled = false;
									}
							}
					}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true ; 
		}
	/// <summary>
	/// Same sequence as kill with the stick animation and a 0.1 s follow-up wait.
	/// </summary>
	IEnumerator kill2()
	{
		yield return new WaitForSeconds(1f);
		if (distance <= 0.9)
			{
				gangster.animation.CrossFade("stick");
				yield return new WaitForSeconds(0.1f);
				if(distance <= 0.9 )
					{
						Front2.b = false ; 
						police1.animation.CrossFade("hit");
						audio.clip = hitsound ; 
						audio.PlayOneShot (hitsound) ;
						yield return new WaitForSeconds(1f);
						Front2.b = true ; 
						life --;
						playerLife[lifeCount-1].SetActive(false);
						if(lifeCount >1 )
							{
								lifeCount --;
							}
						else
							{
								police1.animation.CrossFade("death");
								audio.clip = hitsound ; 
								audio.PlayOneShot (hitsound) ;
								police1.GetComponent<BoxCollider>().enabled = false;
								police1.GetComponent<Front2>().enabled = false ;
								police1.GetComponent<Back2>().enabled = false;
								police1.GetComponent<Left2>().enabled = false;
								police1.GetComponent<Right2>().enabled = false;
								police2.SetActive(true);
								lifebar1.SetActive(false);
								lifebar2.SetActive(true);
								TargetPod.arrowTar = 3;
								n =2;
								Front2.b = false ; 
								Right2.b = false ; 
								Left2.b = false ; 
								Back2.b = false ; 
								yield return new WaitForSeconds(2f);
								round.SetActive(false);
								police1.GetComponent<Animation>().enabled = false;
								gangster.GetComponent<Kill_6>().enabled = true;
								gangster.GetComponent<Kill_5>().enabled = false;
							}
					}
			}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true ;
	}

	/// <summary>
	/// Same sequence as kill with the leg animation and a 0.05 s follow-up wait.
	/// </summary>
	IEnumerator kill3()
	{
		yield return new WaitForSeconds(1f);
		if (distance <= 0.9)
			{
				gangster.animation.CrossFade("leg");
				yield return new WaitForSeconds(0.05f);
				if(distance <= 0.9 )
					{
						Front2.b = false ; 
						police1.animation.CrossFade("hit");
						audio.clip = hitsound ; 
						audio.PlayOneShot (hitsound) ;
						yield return new WaitForSeconds(1f);
						Front2.b = true ; 
						life --;
						playerLife[lifeCount-1].SetActive(false);
						if(lifeCount >1 )
							{
								lifeCount --;
							}
						else
							{
								police1.animation.CrossFade("death");
								audio.clip = hitsound ; 
								audio.PlayOneShot (hitsound) ;
								police1.GetComponent<BoxCollider>().enabled = false;
								police1.GetComponent<Front2>().enabled = false ;
								police1.GetComponent<Back2>().enabled = false;
								police1.GetComponent<Left2>().enabled = false;
								police1.GetComponent<Right2>().enabled = false;
								police2.SetActive(true);
								lifebar1.SetActive(false);
								lifebar2.SetActive(true);
								TargetPod.arrowTar = 3;
								n =2;
								Front2.b = false ; 
								Right2.b = false ; 
								Left2.b = false ; 
								Back2.b = false ; 
								yield return new WaitForSeconds(2f);
								round.SetActive(false);
								police1.GetComponent<Animation>().enabled = false;
								gangster.GetComponent<Kill_6>().enabled = true;
								gangster.GetComponent<Kill_5>().enabled = false;
							}
					}
			}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a = true ;
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
		{
		Debug.Log(hit.collider.name);
		if(hit.collider.name == "destination")
			{
				Debug.Log(hit.collider.name);
				if (!val)
					{
						val = true;
						// With timeScale at 0, pending WaitForSeconds calls in the coroutines stop
						// advancing.
						Time.timeScale = 0f;
						GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
						tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
						controls.SetActive (false);
					}
			}
		// Matched by tag, not name, and not guarded by a flag, so this runs on each such contact.
		if(hit.collider.tag == "fail")
			{
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				Time.timeScale=0f;
				controls.SetActive (false);
			}
		}
}

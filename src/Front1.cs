/*
 * Moves a police object toward a gangster and, at close range, runs a timed punch sequence that
 * removes one life icon per landed hit. Each frame, the police walks toward the gangster when they
 * are 0.9 to 10 units apart and otherwise idles. A forward raycast from an offset point, reaching
 * 6 units, starts the punch coroutine when the gangster is within 0.9. Flag a blocks a new attack
 * until 2 seconds after the sequence ends, and flag c pauses the chase during it. The last hit
 * plays a death animation, hides the controls and calls the failure dialog.
 */
using UnityEngine;
using System.Collections;

public class Front1 : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;

	public bool a;

	public AudioClip punchSound;
	public AudioClip hitsound;
	public bool c;
	public static bool b;
	public static bool d;
	public GameObject[] playerLife;
	private int life = 150;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick, hitbutton, stickbutton, legbutton;
	public int lifeCount;
	public Vector3 frontoffSets;
	public float distance;
	public GameObject lifebar;
	// Use this for initialization
	void Start () {
		a = true;
		b = true;
		c = true;
		d = true;


	}
	
	// Update is called once per frame
	void Update () {

		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
		
		Debug.DrawRay(transform.position +new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, Color.red);
		// The kill coroutine reads this field after each of its waits, so its checks use positions
		// from the latest frame.
		distance = Vector3.Distance(gangster.transform.position, police.transform.position);
		Debug.Log("distance of police is="+distance);
		
		if(distance >=0.9 && distance <=10 && c ==true && b ==true )
		{
			police.animation.CrossFade("walk");
			police.transform.LookAt(gangster.transform);
			// This moves 2 units per second toward the gangster and stops on reaching it.
			police.transform.position = Vector3.MoveTowards(police.transform.position,gangster.transform.position,2*Time.deltaTime);
			
		}
		else 
		{	if (a == true && b == true  ) 
			{
				police.animation.CrossFade("idle");
			}
		}
		if (Physics.Raycast(transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 6))
		{
			
			
			// At exactly 0.9 the walk branch above also passes, because both bounds include 0.9.
			if(distance <=0.9 && a==true )
			{
				police.transform.LookAt(gangster.transform);
				StartCoroutine("kill");
				a=false;
				c=false;
			}
			
			
		}
		
	}
	IEnumerator kill()
	{
		
		yield return new WaitForSeconds (1.0f);
		if(distance <=0.9 && b ==true)
		{
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			
			audio.clip = punchSound;
			audio.PlayOneShot(punchSound);
			
			
			yield return new WaitForSeconds (0.5f);
			if(distance <=0.9 && b ==true)
			{
				police.transform.LookAt(gangster.transform);
				gangster.animation.CrossFade("hit");
				audio.clip = hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds (1.0f);
				
				life -=1;
				// lifeCount must stay between 1 and playerLife.Length. For example, 3 hides index
				// 2 and drops to 2, while 1 hides index 0 and goes to the death branch.
				playerLife[lifeCount-1].SetActive(false);
				if(lifeCount> 1)
				{
					lifeCount -=1;			
				}
				else
				{
					
					gangster.animation.CrossFade("death");
					audio.clip = hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					joystick.SetActive(false);
					hitbutton.SetActive(false);
					stickbutton.SetActive(false);
					legbutton.SetActive(false);
					yield return new WaitForSeconds (2.0f);
					
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				}
			}
			
		}
		else
		{
			if(b==true)
			{
				police.animation.CrossFade("idle");
			}
		}
		// c is reset before the final wait, so the chase resumes while a still blocks another
		// attack.
		c=true;
		
		
		yield return new WaitForSeconds (2.0f);
		a=true;
		
	}
	
}

/*
 * Drives a police figure that walks toward the gangster and punches it on a timed cycle, hiding
 * one life icon per landed hit and opening the failure dialog after the last. It works like the
 * other front police scripts but starts walking from up to 10 units away, switches to the walk
 * clip with Play instead of a crossfade, and waits a full second between punch and hit. Update
 * owns movement and the attack trigger, while kill owns the punch, the damage and the flag reset.
 */
using UnityEngine;
using System.Collections;

public class Front3 : MonoBehaviour
{
	//front police3 attachement
	
	RaycastHit hit;
	Ray ray;
	public bool a;
	public AudioClip punchSound;
	public AudioClip hitsound;
	
	public bool c;
	public static bool b;
	
	
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public GameObject stickbutton;
	public GameObject legbutton;
	public int lifeCount;
	public Vector3 frontoffSets;
	public float distance;
	int life=150;
	public GameObject lifebar;
	
	void Start()
	{
		a=true;
		
		b=true;
		c=true;
	}
	void Update ()
	{
		
		// These three logs print the flags every frame, showing which of walk, idle or attack is
		// currently allowed.
		Debug.Log("value of b="+b);
		Debug.Log("value of a="+a);
		Debug.Log("value of c="+c);
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, Color.red);
		distance=Vector3.Distance(gangster.transform.position, police.transform.position);
		Debug.Log("distance of police is="+distance);
		// At a distance of exactly 0.9, both this branch and the attack test below are true, so
		// the police may take a walking step in the same frame the attack starts.
		if((distance>=0.9) && (distance<=10.0) && c && b)
		{
			police.animation.Play("walk");
			police.transform.LookAt(gangster.transform);
			police.transform.position = Vector3.MoveTowards(police.transform.position, gangster.transform.position, 2* Time.deltaTime);
		}
		else if(a && b)
			{
			police.animation.CrossFade("idle");
		}
		
		if (Physics.Raycast (transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 6)) 

		{
			if((distance<=0.9) && a)
			{
				police.transform.LookAt(gangster.transform);
				// a and c are cleared in the same frame, so walking stops while the attack
				// runs.
				StartCoroutine("kill");
				a=false;
				c=false;
			}
		}
	}
	IEnumerator kill()
	{
		// An attack that lands takes 1 + 1 + 1 seconds before damage, then 2 more before a is set;
		// the distance is rechecked after each of the first two waits.
		yield return new WaitForSeconds(1.0f);
		if((distance<=0.9) && b)
		{
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			audio.clip=punchSound;
			audio.PlayOneShot(punchSound);
			
			yield return new WaitForSeconds(1f);
			
			
			if((distance<=0.9) && b)
			{
				police.transform.LookAt(gangster.transform);
				gangster.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				
				yield return new WaitForSeconds(1f);
				life--;
				
				
				playerLife[lifeCount-1].SetActive(false);
				
				if(lifeCount>1)
				{
					lifeCount--;
					
				}
				else
				{	
					gangster.animation.CrossFade("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					joystick.SetActive(false);
					hitbutton.SetActive(false);
					stickbutton.SetActive(false);
					legbutton.SetActive(false);
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				}
			}
		}
		else if(b)
		{
			police.animation.CrossFade("idle");
		}
		
		// a is set again only after this 2 second wait, which limits attacks to one cycle at a
		// time.
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

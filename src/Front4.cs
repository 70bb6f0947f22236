/*
 * Controls a police figure placed in front of the gangster: it walks toward the gangster from up
 * to 10 units away and, once within 0.9 units with the forward raycast hitting something, runs the
 * kill coroutine. kill waits, punches, rechecks the distance, plays the hit and removes one life
 * icon. When the final icon goes, it plays the death animation, hides the lifebar, joystick, hit
 * and leg buttons, and after 2 seconds calls Dia_Failed on the main camera's GameDialogs. The
 * instance flags a and c and the static flag b decide each frame whether the police walks, idles
 * or may attack.
 */
using UnityEngine;
using System.Collections;

public class Front4 : MonoBehaviour
{
	//police in front attachement
	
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
		
		Debug.Log("value of b="+b);
		Debug.Log("value of a="+a);
		Debug.Log("value of c="+c);
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, Color.red);
		distance=Vector3.Distance(gangster.transform.position, police.transform.position);
		Debug.Log("distance of police is="+distance);
		if((distance>=0.9) && (distance<=10.0) && c && b)
		{
			// Play switches to the walk clip without blending, unlike the CrossFade used for idle
			// and punch.
			police.animation.Play("walk");
			police.transform.LookAt(gangster.transform);
			// MoveTowards never steps past the target; at 2 units per second and 60 frames per
			// second, each step is about 0.033 units.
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
				// Setting a false right after the start means each approach launches at most
				// one kill coroutine.
				StartCoroutine("kill");
				a=false;
				c=false;
			}
		}
	}
	IEnumerator kill()
	{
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
		
		// c returns before a, so the police may walk again during the 2 second cooldown.
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

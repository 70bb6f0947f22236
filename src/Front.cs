using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one police enemy toward the gangster and runs a timed punch sequence that removes one
/// life icon per landed hit.
/// </summary>
public class Front : MonoBehaviour
{
	//Police in front of a gangster attachement
	
	RaycastHit hit;
	Ray ray;
	public bool a;
	public bool c;
	public AudioClip punchSound;
	public AudioClip hitsound;
	
	public static bool d;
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
		d=true;
	}
	void Update ()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, Color.red);
		distance=Vector3.Distance(gangster.transform.position, police.transform.position);
		Debug.Log("distance of police is="+distance);
		// Walks only between 0.9 and 5 units and while no attack is pending; c is cleared when
		// an attack starts and set again when it ends.
		if((distance>=0.9) && (distance<=5.0) && c && b)
		{
			police.animation.CrossFade("walk");
			police.transform.LookAt(gangster.transform);
			// Speed is 2 units per second, scaled by frame time so it does not depend on frame
			// rate.
			police.transform.position = Vector3.MoveTowards(police.transform.position, gangster.transform.position, 2* Time.deltaTime);
		}
		else if(a && b)
			{
			police.animation.CrossFade("idle");
		}
		
		// The attack starts only if the forward ray from the offset point hits any collider within
		// 6 units, not just the gangster.
		if (Physics.Raycast (transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 6)) 

		{
			// Clearing a here keeps Update from starting a second kill coroutine while one is
			// still running.
			if((distance<=0.9) && a)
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
		yield return new WaitForSeconds(1.0f);
		// Distance is rechecked after each wait, so a gangster who moves away in time takes no
		// damage.
		if((distance<=0.9) && b)
		{
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			audio.clip=punchSound;
			audio.PlayOneShot(punchSound);
			
			yield return new WaitForSeconds(0.5f);
			
			
			if((distance<=0.9) && b)
			{
				police.transform.LookAt(gangster.transform);
				gangster.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				
				yield return new WaitForSeconds(1f);
				life--;
				
				
				// lifeCount must be between 1 and playerLife.Length; at 0 this index is out of
				// range.
				playerLife[lifeCount-1].SetActive(false);
				
				// The last icon is hidden before death, so the player dies on the hit that takes
				// the icon at index 0.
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
					// The camera tagged MainCamera must carry GameDialogs, or this call fails
					// after the death delay.
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				}
			}
		}
		else if(b)
		{
			police.animation.CrossFade("idle");
		}
		
		// Walking resumes at once, but the next attack waits 2 more seconds because a is set
		// only after that.
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

/*
 * Drives a police figure that closes on the gangster and strikes from a longer reach, with no
 * sound. Update walks it at 5 units per second while the distance is between 4.5 and 20, and
 * starts kill when the distance is at most 4.5 and the forward raycast hits. kill punches,
 * rechecks the distance, plays the hit and hides one life icon, ending in the failure dialog on
 * the last one. The flags a and c keep a single attack running and hold the next one back for 2
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Front5 : MonoBehaviour
{
	//front police attachementt
	
	RaycastHit hit;
	Ray ray;
	public bool a;
	
	public bool c;
	public static bool b;
	
	
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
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
		if((distance>=4.5) && (distance<=20.0) && c && b)
		{
			police.animation.Play("walk");
			police.transform.LookAt(gangster.transform);
			police.transform.position = Vector3.MoveTowards(police.transform.position, gangster.transform.position, 5* Time.deltaTime);
		}
		else if(a && b)
			{
			police.animation.CrossFade("idle");
		}
		
		if (Physics.Raycast (transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 6)) 

		{
			// The raycast reaches only 6 units, so an attack needs both the gangster within 4.5
			// units and some collider ahead of this object.
			if((distance<=4.5) && a)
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
		if((distance<=4.5) && b)
		{
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds(1f);
			
			
			if((distance<=4.5) && b)
			{
				police.transform.LookAt(gangster.transform);
				gangster.animation.CrossFade("hit");
				
				yield return new WaitForSeconds(1f);
				life--;
				
				
				// Icons are hidden from the last one down: with lifeCount 2, the first hit hides
				// playerLife[1] and the second hides playerLife[0], the second time taking the
				// death branch.
				playerLife[lifeCount-1].SetActive(false);
				
				if(lifeCount>1)
				{
					lifeCount--;
					
				}
				else
				{	
					gangster.animation.CrossFade("death");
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
		
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

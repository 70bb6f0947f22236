/*
 * Runs a police figure's chase-and-punch cycle against the gangster, using the same ranges and
 * speed as Front5: it walks between 4.5 and 20 units at 5 units per second, and attacks at 4.5
 * units or less when the forward raycast hits. Update clears a and c when it starts kill, and kill
 * sets them back at its end, c at once and a after a 2 second cooldown. A landed hit hides one
 * life icon; when lifeCount is already 1, the gangster dies, the controls are hidden and
 * Dia_Failed is called on the main camera's GameDialogs.
 */
using UnityEngine;
using System.Collections;

public class Front6 : MonoBehaviour
{
	//front police6 attachement
	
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
		// The distance is measured between the gangster and police objects, which need not be the
		// object this script is on; the raycast below uses this object's transform.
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
		// b is static and shared by all Front6 instances; clearing it stops every attack in
		// progress.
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
		
		// Cooldown: a stays false for 2 more seconds after this.
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

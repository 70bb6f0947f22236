/*
 * Moves one officer toward the gangster and lets it punch him, hiding a life icon for each landed
 * hit and ending in the gangster's death. Update walks the officer in while distance is between
 * 4.5 and 20. It starts kill when the forward ray hits something within 6 units and distance is at
 * most 5. The flags a and c keep a second kill from starting and halt walking meanwhile.
 */
using UnityEngine;
using System.Collections;

public class PoliceDemo : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	public bool a, c;
	/// <summary>
	/// Static: setting b to false stops walking, idling and landing punches in every PoliceDemo at
	/// once.
	/// </summary>
	public static bool b,d;
	
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public int lifeCount;
	int life = 150;
	public Vector3 frontoffSets;
	public float distance;
	public GameObject lifebar;
	
	
	void Start () 
	{ 
		a = true;
		b = true;
		c = true;
		d = true;
		
	}
	void Update () 
	{
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position + new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), forward, Color.red);
		distance = Vector3.Distance(gangster.transform.position, police.transform.position);
		
		if (distance >= 4.5 && distance <= 20 && c && b)
		{
			police.animation.Play("walk");
			
			police.transform.LookAt(gangster.transform);
			
			police.transform.position = Vector3.MoveTowards (police.transform.position, gangster.transform.position, 5* Time.deltaTime);
			
		}
		else if (a && b)
		{
			police.animation.CrossFade("idle");
		}
		
		// The offset is added in world space while the direction is the object's forward. Any
		// collider counts as a hit, so the gangster test is only the distance check.
		if(Physics.Raycast (transform.position + new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), forward, out hit, 6.0f) && distance <= 5 && a)
	 	{
			
			police.transform.LookAt(gangster.transform);
			StartCoroutine("kill");
			a = false;
			c = false;
		}
	}
	
	IEnumerator kill()
	{  
		yield return new WaitForSeconds(1);
		
		if(distance <= 5 && b)
		{  
			
			   police.transform.LookAt(gangster.transform);
			   police.animation.CrossFade("punch");
			   yield return new WaitForSeconds(1);
			   if(distance <= 5 && b)
			   {
				   
					police.transform.LookAt(gangster.transform);
					gangster.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					life--;
					
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
						gangster.animation.CrossFade("death");
						lifebar.SetActive(false);
						joystick.SetActive(false);
						hitbutton.SetActive(false);
						yield return new WaitForSeconds(2);
						
					}
					
			   }
		   
		}
		else if(b)
		{
		police.animation.CrossFade("idle");
		}
		c = true;
		yield return new WaitForSeconds(0.5f);	
		a = true;
	}
	
}

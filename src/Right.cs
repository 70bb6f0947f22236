/*
 * Lets an officer punch the gangster when a ray cast to the object's right hits something within 6
 * units and the gangster is at most 4.5 units away. Each landed hit removes one life icon. When
 * the last icon goes, the gangster dies, the joystick and hit button are hidden, and the failure
 * dialog opens after 2 s.
 */
using UnityEngine;
using System.Collections;

public class Right : MonoBehaviour {
	
	RaycastHit ritehit;
	Ray ray;
	public bool a;
	/// <summary>
	/// Static, so one write affects every Right. Police6 clears it when its officer dies.
	/// </summary>
	public static bool b;
	
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public int lifeCount;
	int life = 150;
	public float distance;
	public Vector3 riteoffSets;
	
	
	void Start () 
	{ 
		a = true;
		b = true;
	}
	void Update () 
	{
		Vector3 right = transform.TransformDirection (Vector3.right);
		Debug.DrawRay (transform.position + new Vector3(riteoffSets.x,riteoffSets.y,riteoffSets.z), right, Color.red);
		distance = Vector3.Distance(gangster.transform.position, police.transform.position);
		
		if(Physics.Raycast (transform.position + new Vector3(riteoffSets.x,riteoffSets.y,riteoffSets.z),right, out ritehit, 6.0f) && distance <= 4.5 && a)
	 	{
			police.transform.LookAt(gangster.transform);
			StartCoroutine("kill");
			a = false;
		}
	}
	
	IEnumerator kill()
	{  
		yield return new WaitForSeconds(1);
		
		// When b is false neither branch runs; a is set again at the end.
		if(distance <= 4.5 && b)
		{  
			
			   police.transform.LookAt(gangster.transform);
			   police.animation.CrossFade("punch");
			   yield return new WaitForSeconds(1);
			   if(distance <= 4.5)
			   {
				   
					gangster.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					life--;
					
					// lifeCount must be at least 1 and a valid index into playerLife. When it is
					// 1, the death branch runs instead of the decrement.
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
						gangster.animation.CrossFade("death");
						joystick.SetActive(false);
						hitbutton.SetActive(false);
						yield return new WaitForSeconds(2);
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
					}
					
			   }
		   
		}
		else if(b)
		{
		
		police.animation.CrossFade("idle");
		// After a miss the officer waits 5 s before it may retry; after a punch it may retry at
		// once.
		yield return new WaitForSeconds(5);
		a = true;
		}
		a = true;
	}
	
}

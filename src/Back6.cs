/*
 * Another copy of the 4.5-reach police attack, with its own static b and life icons. When the ray
 * from this object's back hits within 6 units and the gangster stands within 4.5, Update turns the
 * police toward the gangster and starts kill, which costs a life only if the gangster is still in
 * range after both one-second waits.
 */
using UnityEngine;
using System.Collections;

public class Back6 : MonoBehaviour {
	
	RaycastHit backhit;
	Ray ray;
	public bool a;
	public static bool b;
	
	public GameObject[] playerLife;
	int life = 150;
	
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public int lifeCount;
	
	public float distance;
	public Vector3 backoffSets;
	
	

	
	// Use this for initialization
	void Start () {
		a = true;
		b = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 backDirection = transform.TransformDirection(Vector3.back);
		Debug.DrawRay (transform.position+new Vector3(backoffSets.x,backoffSets.y,backoffSets.z),backDirection,Color.red);
		
		distance = Vector3.Distance (gangster.transform.position,police.transform.position);
		Debug.Log("distance of police is="+distance);
		
		if(Physics.Raycast (transform.position+new Vector3(backoffSets.x,backoffSets.y,backoffSets.z),backDirection,out backhit,6)&& distance <= 4.5f && a)
		{
			police.transform.LookAt(gangster.transform);
			StartCoroutine("kill");
			a=false;
			
			
		}
	}
	IEnumerator kill()
	{
		yield return new WaitForSeconds (1);
		// With b true and a distance of 5 after the wait, the police goes idle instead, and the
		// next attack is allowed two seconds later.
		if(distance <= 4.5f && b)
		{
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			
			yield return new WaitForSeconds (1);
			if(distance <= 4.5f)
			{
				gangster.animation.CrossFade("hit");
				yield return new WaitForSeconds (1);
				life--;
				playerLife[lifeCount-1].SetActive(false);
				
				if(lifeCount >1)
				{
					lifeCount--;
				}
				else{
			// On the last life the controls are hidden, and the failure dialog on the
			// MainCamera-tagged object opens two seconds later.
			gangster.animation.CrossFade("death");
			joystick.SetActive(false);
			hitbutton.SetActive(false);
			yield return new WaitForSeconds (2);
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
				}
			}
		}
		else if(b)
		{
			
			police.animation.CrossFade("idle");
			yield return new WaitForSeconds (2);
			// Out of range, a is set back to true after the idle wait.
			a=true;
			
		}
		// Every attempt ends by allowing the next one.
		a=true;
	}
}

/*
 * Moves one police figure toward the gangster and runs a timed punch routine that hides the
 * player's life icons, ending in the failure dialog. Update walks the police while the distance is
 * between 0.9 and 5 units, and starts kill once it is within 0.9 units and the forward raycast
 * hits something. The flags a and c pass control between the two, and the static b gates every
 * walk, idle and punch.
 */
using UnityEngine;
using System.Collections;

public class Front2 : MonoBehaviour
{
	//front police2 attachement
	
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
		// kill reads this field after each wait, so its checks use the distance from the latest
		// frame, not from when the attack began.
		distance=Vector3.Distance(gangster.transform.position, police.transform.position);
		Debug.Log("distance of police is="+distance);
		// b is static, so one assignment affects every Front2 instance in the scene.
		if((distance>=0.9) && (distance<=5.0) && c && b)
		{
			police.animation.CrossFade("walk");
			police.transform.LookAt(gangster.transform);
			police.transform.position = Vector3.MoveTowards(police.transform.position, gangster.transform.position, 2* Time.deltaTime);
		}
		else if(a && b)
			{
			police.animation.CrossFade("idle");
		}
		
		// The ray starts at this object's position plus frontoffSets and reaches 6 units along its
		// forward axis; any collider hit counts.
		if (Physics.Raycast (transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 6)) 

		{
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
				
				
				// lifeCount is the number of icons still shown. With 3, successive hits hide
				// playerLife[2], then [1], then [0], and the third hit takes the death branch
				// because lifeCount is already 1.
				playerLife[lifeCount-1].SetActive(false);
				
				// Unlike Front, no death sound plays before the controls are hidden.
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
		
		c=true;
		yield return new WaitForSeconds(2f);
		a=true;
	}
}

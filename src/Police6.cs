/*
 * Runs the gangster's fight against one officer with three attacks: Jumpp punches, Jumpp2 swings a
 * stick and Jumpp3 kicks. Each plays its animation, queues a delayed sound and, when police is
 * within 0.9 units and flag a is set, starts kill, kill2 or kill3. The kill coroutines share a and
 * lifeCount, so only one attack of any kind is pending, and every landed hit removes one life
 * icon. When the last icon goes, the officer dies and the success dialog opens after 2 s.
 */
using UnityEngine;
using System.Collections;

public class Police6 : MonoBehaviour {
 
 	public GameObject controls;
	public GameObject[] cashAnim;
	public AudioClip punchSound;
	public AudioClip sticksound;
	public AudioClip hitsound;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police;
	public float distance;
	public bool a;	
	/// <summary>
	/// s, s1 and s2 gate sound, sound1 and sound2. Each stays false while its sound waits, so
	/// mashing one button queues at most one sound of that kind.
	/// </summary>
	public bool s,s1,s2;
	public GameObject[] playerLife;
	public GameObject lifebar;
	public TextMesh policeman;
	public int lifeCount;
	/// <summary>
	/// Static, so every Police6 shares it. Start resets it, so the destination success fires once
	/// after each Start.
	/// </summary>
	static bool val = false;
	private static bool val2 = false;
	int life = 150;
	public int n;
	
	void Start()
	{
		// Update writes n into policeman each frame. It stays 4 until the officer dies, when a
		// kill coroutine sets it to 5.
		n = 4;
		a = true; 
		val = false;
		val2 = false;
		s = true;
		s1=true;
		s2=true;
	}
 	
 	void Update()
 	{
 		policeman.text = n.ToString();
 		distance = Vector3.Distance(gangster.transform.position, police.transform.position);
   	}
   	 void Jumpp()
   	{
		gangster.animation.CrossFade("punch");
		if(s==true)
		{
			StartCoroutine("sound");
		}
	 	if(distance <= 0.9 && a)
	 	{
	 		Debug.Log("distance of gangssteris =" + distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill");
			a = false;
		}
	}
	IEnumerator sound2()
	{
		s2 = false;
		yield return new WaitForSeconds(0.2f);
		// PlayOneShot plays the clip passed to it whatever audio.clip holds, so the assignment
		// only changes the source's default clip.
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s2 = true;
		}
	void Jumpp3()
   {
		gangster.animation.CrossFade("leg");
		if(s2==true)
		{
			StartCoroutine("sound2");
		}
	 	if(distance <= 0.9 && a)
	 	{
	 		Debug.Log("distance of gangssteris =" + distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill3");
			a = false;
		}
	}
	IEnumerator sound()
	{
		s = false;
		// The waits of 0.5 s, 1.1 s and 0.2 s in sound, sound1 and sound2 offset each sound from
		// the start of its animation.
		yield return new WaitForSeconds(0.5f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s = true;
		}
	 void Jumpp2()
   {
		gangster.animation.CrossFade("stick");
		if(s1 == true)
		{
			StartCoroutine("sound1");
		}
	 	if(distance <= 0.9 && a)
	 	{
	 		Debug.Log("distance of gangssteris =" + distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill2");
			a = false;
		}
	}
	IEnumerator sound1()
	{
		s1 = false;
		yield return new WaitForSeconds(1.1f);
		audio.clip=sticksound;
		audio.PlayOneShot(sticksound);
		s1 = true;
		}
	
	IEnumerator kill()
	{  
		yield return new WaitForSeconds(1);
		
		if(distance <= 0.9)
		{  
			
			   gangster.animation.CrossFade("punch");
			   yield return new WaitForSeconds(0.01f);
			   if(distance <= 0.9)
			   {
					// Front.b is held false for the 1 s hit reaction and set true again after it.
					Front.b = false;
					police.animation.CrossFade("hit");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					yield return new WaitForSeconds(1);
					Front.b = true;
					life--;
					
					// kill, kill2 and kill3 differ only in the attacker's animation and the pause
					// before the second range check (0.01, 0.1 and 0.05 s).
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police.animation.CrossFade("death");
						audio.clip=hitsound;
						audio.PlayOneShot(hitsound);
						lifebar.SetActive(false);
						n=5;
						// Clearing Right.b makes Right's kill skip both of its branches, so no new
						// punch starts there.
						Front.b = false;
						Right.b = false;
						Left.b = false;
						Back.b = false;
						yield return new WaitForSeconds(2);
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
						
					}
			   }
		   
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0);	
		a = true;
	}
	IEnumerator kill2()
	{  
		yield return new WaitForSeconds(1);
		
		if(distance <= 0.9)
		{  
			
			   gangster.animation.CrossFade("stick");
			   yield return new WaitForSeconds(0.1f);
			   if(distance <= 0.9)
			   {
					Front.b = false;
					police.animation.CrossFade("hit");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					yield return new WaitForSeconds(1);
					Front.b = true;
					life--;
					
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police.animation.CrossFade("death");
						audio.clip=hitsound;
						audio.PlayOneShot(hitsound);
						lifebar.SetActive(false);
						n=5;
						Front.b = false;
						Right.b = false;
						Left.b = false;
						Back.b = false;
						yield return new WaitForSeconds(2);
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
						
					}
			   }
		   
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0);	
		a = true;
	}
	IEnumerator kill3()
	{  
		yield return new WaitForSeconds(1);
		
		if(distance <= 0.9)
		{  
			
			   gangster.animation.CrossFade("leg");
			   yield return new WaitForSeconds(0.05f);
			   if(distance <= 0.9)
			   {
					Front.b = false;
					police.animation.CrossFade("hit");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					yield return new WaitForSeconds(1);
					Front.b = true;
					life--;
					
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police.animation.CrossFade("death");
						audio.clip=hitsound;
						audio.PlayOneShot(hitsound);
						lifebar.SetActive(false);
						n=5;
						Front.b = false;
						Right.b = false;
						Left.b = false;
						Back.b = false;
						yield return new WaitForSeconds(2);
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
						
					}
			   }
		   
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0);	
		a = true;
	}
	
	void OnControllerColliderHit( ControllerColliderHit hit  ){
			print (hit.collider.name);
			if(hit.collider.name == "destination")
		{
			print (hit.collider.name);
			if (val == false)
			{
				val=true;
				
				// With timeScale at 0, the pending WaitForSeconds in the sound and kill coroutines
				// stop advancing.
				Time.timeScale=0;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
				controls.SetActive(false);
					
			}
		}
		// This branch has no once-only guard, unlike the destination branch, so each fail hit
		// repeats the dialog call.
		if (hit.collider.tag == "fail")
		{
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale=0;
			controls.SetActive(false);
			
		}
	}	
	
	
	
}

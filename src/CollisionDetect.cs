/*
 * Three attack methods play a gangster animation, start a delayed sound, and start a kill
 * coroutine when the gangster is within 0.9 units of the police and no kill coroutine is already
 * running. Update recomputes that distance every frame, and the coroutines read it again after
 * their waits. Each landed hit hides one playerLife icon, and the last icon triggers the police
 * death sequence and the success dialog. Controller collisions with an object named "destination"
 * or tagged "fail" pause time and show the matching dialog.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetect : MonoBehaviour {
	public GameObject controls;
	private int life=150;
	public AudioClip punchSound;
	public AudioClip sticksound;
	public AudioClip hitsound;
	public GameObject[] cashAnim;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police;
	public float distance;
	public bool a;
	public bool s;
	public bool s1;
	public bool s2;
	public GameObject[] playerLife;
	public GameObject lifebar;
	public TextMesh policeman;
	/// <summary>
	/// Count of remaining life icons: each landed hit hides playerLife[lifeCount-1], so the count
	/// must be between 1 and playerLife.Length when a hit lands.
	/// </summary>
	public int lifeCount;
	
	public int n;
	private static bool val2;
	
	/// <summary>
	/// Being static, val is shared by every instance, and Start resets it so the destination dialog
	/// can appear once per scene load.
	/// </summary>
	private static bool val = false;
	void Start () 
	{
		s=true;
		s1=true;
		s2=true;
		n=0;
		// Attacks may start a kill coroutine only while a is true, and each kill coroutine sets it
		// back to true when it ends.
		a=true;
		val = false;
		val2 = false;
	}
	void Update () 
	{
		// Shows 0 until the police is defeated, when a kill coroutine sets n to 1.
		policeman.text = n.ToString();
		
		// The coroutines read this cached value after their waits, so they test the current gap
		// rather than the gap when the attack began.
		distance=Vector3.Distance(gangster.transform.position,police.transform.position);		
	}
	
	void Jumpp()
	{
		gangster.animation.CrossFade("punch");
		if(s)
		{
			// The coroutine is started by its string name, so renaming the method would break this
			// call.
			StartCoroutine("sound");
		}
		// For example, at distance 0.85 with a true, kill starts and a becomes false, and presses
		// during the next second only replay the animation.
		if(distance <=0.9 && a) 
		{
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill");
			a=false;
		}
	}
	
	void Jumpp3()
	{
		gangster.animation.CrossFade("leg");
		if(s2)
		{
			StartCoroutine("sound2");
		}
		if(distance <=0.9 && a) 
		{
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill3");
			a=false;
		}
	}
	
	
	IEnumerator sound()
	{
		s=false;
		// s stays false during this wait, so repeated presses in that half second do not queue
		// extra punch sounds.
		yield return new WaitForSeconds(0.5f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s=true;	
	}
	
	void Jumpp2()
	{
		gangster.animation.CrossFade("stick");
		if(s1)
		{
			StartCoroutine("sound1");
		}
		
		if(distance <=0.9 && a) 
		{
			Debug.Log("distance of gangssteris ="+distance);
			gangster.transform.LookAt(police.transform);
			StartCoroutine("kill2");
			a=false;
		}
	}
	
	IEnumerator sound1()
	{
		s1=false;
		yield return new WaitForSeconds(1.1f);
		audio.clip=sticksound;
		audio.PlayOneShot(sticksound);
		s1=true;
		
	}
	IEnumerator sound2()
	{
		s2=false;
		yield return new WaitForSeconds(0.2f);
		audio.clip=punchSound;
		audio.PlayOneShot(punchSound);
		s2=true;
		
	}
	
	/// <summary>
	/// The hit lands only if the police is still within 0.9 units after the 1 s wait and again
	/// after the short animation delay.
	/// </summary>
	IEnumerator kill3()
	{
		yield return new WaitForSeconds(1f);	
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("leg");
			yield return new WaitForSeconds(0.05f);
			if(distance <= 0.9)
			{
				// Front.b is set to false for the second the hit animation plays, then set back to
				// true.
				Front.b=false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b=true;
				life-=1;
				
				// With lifeCount 3, this hides playerLife[2] and the count drops to 2. With
				// lifeCount 1, it hides playerLife[0], the count stays 1 and the death branch
				// runs.
				playerLife[(lifeCount)-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount-=1;
				}else{
					police.animation.CrossFade("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n=1;
					Front.b=false;
					Right.b=false;
					Left.b=false;
					Back.b=false;
					// Turning off the police collider stops further contact with it after death.
					police.GetComponent<BoxCollider>().enabled=false;
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
				
			}
		}
		// This runs whether or not the hit landed, which returns the gangster to idle and allows
		// the next attack.
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a=true;
	}
	
	/// <summary>
	/// This is the same sequence as kill3 but with the punch animation and a 0.01 s delay before
	/// the second range check.
	/// </summary>
	IEnumerator kill()
	{
		yield return new WaitForSeconds(1f);		
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("punch");
			yield return new WaitForSeconds(0.01f);
			if(distance <= 0.9)
			{
				Front.b=false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b=true;
				life-=1;
				
				playerLife[(lifeCount)-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount-=1;
				}else{
					police.animation.CrossFade("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n=1;
					Front.b=false;
					Right.b=false;
					Left.b=false;
					Back.b=false;
					police.GetComponent<BoxCollider>().enabled=false;
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a=true;
	}
	
	/// <summary>
	/// This is the same sequence as kill3 but with the stick animation and a 0.1 s delay.
	/// </summary>
	IEnumerator kill2()
	{
		yield return new WaitForSeconds(1f);		
		if(distance <= 0.9)
		{
			gangster.animation.CrossFade("stick");
			yield return new WaitForSeconds(0.1f);
			if(distance <= 0.9)
			{
				Front.b=false;
				police.animation.CrossFade("hit");
				audio.clip=hitsound;
				audio.PlayOneShot(hitsound);
				yield return new WaitForSeconds(1f);
				Front.b=true;
				life-=1;
				
				playerLife[(lifeCount)-1].SetActive(false);
				if(lifeCount>1)
				{
					lifeCount-=1;
				}else{
					police.animation.CrossFade("death");
					audio.clip=hitsound;
					audio.PlayOneShot(hitsound);
					lifebar.SetActive(false);
					n=1;
					Front.b=false;
					Right.b=false;
					Left.b=false;
					Back.b=false;
					police.GetComponent<BoxCollider>().enabled=false;
					yield return new WaitForSeconds(2f);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				}
			}
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0f);
		a=true;
	}
	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		Debug.Log(hit.collider.name);
		// This matches the collider's object name, while the failure check below matches its tag.
		if(hit.collider.name =="destination")
		{
			Debug.Log(hit.collider.name);
			if(!val){
			val=true;
			// Setting timeScale to 0 also stalls any running WaitForSeconds coroutines, because
			// they count scaled time.
			Time.timeScale=0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			tmCash.text=PlayerPrefs.GetInt("myCash").ToString();
			controls.SetActive(false);
			}
		}
		
		// Unlike the destination branch, this branch has no flag, so every contact calls
		// Dia_Failed again.
		if(hit.collider.tag=="fail")
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale=0;
			controls.SetActive(false);	
		}
	}
}

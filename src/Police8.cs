/*
 * Handles the gangster's stage after Police7: punches against police1 and, when that officer's
 * icons run out, police2 appears, lifebar2 replaces lifebar1 and Police9 takes over. Jumpp gates
 * kill on a range of 4.5 units and on the a flag. kill rechecks distance, which Update keeps
 * current, after 1 s and again after 0.1 s before landing a hit. OnControllerColliderHit shows
 * success once on the destination, or failure on a fail-tagged collider.
 */
using UnityEngine;
using System.Collections;

public class Police8 : MonoBehaviour {
 
 	public GameObject controls;
	public GameObject[] cashAnim;
	public TextMesh tmCash;
	public GameObject gangster;
	public GameObject police1;
	public GameObject police2;
	public float distance;
	public bool a;
	public GameObject[] playerLife;
	public GameObject lifebar1;
	public GameObject lifebar2;
	public TextMesh policeman;
	public int lifeCount;
	static bool val = false;
	private static bool val2 = false;
	int life = 150;
	public int n;
	
	void Start()
	{
		// n starts at 1. The death branch raises it to 2 and sets TargetPod.arrowTar to the same
		// value.
		n = 1;
		a = true;
		val = false;
		val2 = false;
		
	}
 	
 	void Update()
 	{
 		policeman.text = n.ToString();
 		distance = Vector3.Distance(gangster.transform.position, police1.transform.position);
   	}
   	 void Jumpp()
   {
		gangster.animation.CrossFade("punch");
	 	if(distance <= 4.5 && a)
	 	{
	 		Debug.Log("distance of gangssteris =" + distance);
			gangster.transform.LookAt(police1.transform);
			StartCoroutine("kill");
			a = false;
		}
	}
	
	IEnumerator kill()
	{  
		yield return new WaitForSeconds(1);
		
		if(distance <= 4.5)
		{  
			
			   gangster.animation.CrossFade("punch");
			   yield return new WaitForSeconds(0.1f);
			   if(distance <= 4.5)
			   {
					// Front2.b is false only for the 1 s hit reaction.
					Front2.b = false;
					police1.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					Front2.b = true;
					life--;
					
					// Requires 1 ≤ lifeCount ≤ playerLife.Length. Icons are hidden from the
					// highest index down.
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police1.animation.CrossFade("death");
						police1.GetComponent<BoxCollider>().enabled=false;
						police1.GetComponent<Front2>().enabled=false;
						police1.GetComponent<Back2>().enabled=false;
						police1.GetComponent<Left2>().enabled=false;	
						police1.GetComponent<Right2>().enabled=false;
						police2.SetActive(true);
						lifebar1.SetActive(false);
						lifebar2.SetActive(true);
						TargetPod.arrowTar = 2;
						n=2;
						Front2.b = false;
						Right2.b = false;
						Left2.b = false;
						Back2.b = false;
						yield return new WaitForSeconds(2);
						police1.GetComponent<Animation>().enabled = false;
						gangster.GetComponent<Police9>().enabled = true;
						gangster.GetComponent<Police8>().enabled = false;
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
				
				// Pausing time also halts kill's WaitForSeconds, so a pending hit waits until
				// timeScale is raised again.
				Time.timeScale=0;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
				controls.SetActive(false);
					
			}
		}
		if (hit.collider.tag == "fail")
		{
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale=0;
			controls.SetActive(false);
			
		}
	}	
	
	
	
}

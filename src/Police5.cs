/*
 * Runs the gangster's punches against police1 and, once its last life icon is gone, retires that
 * officer and hands control to Police6. Jumpp starts kill only when police1 is within 4.5 units
 * and flag a shows no attack is pending. Update refreshes distance every frame, so kill's rechecks
 * after each wait see the current range. OnControllerColliderHit ends the level with a success or
 * failure dialog.
 */
using UnityEngine;
using System.Collections;

public class Police5 : MonoBehaviour {
 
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
	/// <summary>
	/// Static, so every Police5 shares it. Start clears it, and the destination hit sets it so the
	/// success dialog shows only once.
	/// </summary>
	static bool val = false;
	private static bool val2 = false;
	int life = 150;
	public int n;
	
	void Start()
	{
		n = 4;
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
			// a is cleared here so repeated Jumpp calls cannot stack kill coroutines. kill sets it
			// back at its end.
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
			   yield return new WaitForSeconds(0.01f);
			   if(distance <= 4.5)
			   {
					Front5.b = false;
					police1.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					Front5.b = true;
					life--;
					
					// lifeCount must be from 1 to playerLife.Length. Example: starting at 3, the
					// hits hide icons 2, 1 and then 0. The third hit finds lifeCount at 1 and
					// takes the death branch.
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police1.animation.CrossFade("death");
						police1.GetComponent<BoxCollider>().enabled=false;
						police1.GetComponent<Front5>().enabled=false;
						police1.GetComponent<Back5>().enabled=false;
						police1.GetComponent<Left5>().enabled=false;	
						police1.GetComponent<Right5>().enabled=false;
						police2.SetActive(true);
						lifebar1.SetActive(false);
						lifebar2.SetActive(true);
						TargetPod.arrowTar = 5;
						n=5;
						Front5.b = false;
						Right5.b = false;
						Left5.b = false;
						Back5.b = false;
						yield return new WaitForSeconds(2);
						police1.GetComponent<Animation>().enabled = false;
						gangster.GetComponent<Police6>().enabled = true;
						gangster.GetComponent<Police5>().enabled = false;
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
				
				// timeScale 0 also freezes any running kill, because WaitForSeconds counts scaled
				// time.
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

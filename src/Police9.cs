/*
 * Plays the gangster's stage after Police8: punch police1 while it is within 4.5 units and count
 * down its life icons. On the last icon, it brings in police2 and enables Police10. The shared a
 * flag allows one kill at a time. kill reads the distance field that Update refreshes and tests
 * the range again after 1 s and after the 0.1 s punch delay. OnControllerColliderHit opens the
 * success or failure dialog and pauses the game.
 */
using UnityEngine;
using System.Collections;

public class Police9 : MonoBehaviour {
 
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
		// n shows 2 until police1 dies and 3 afterwards, matching TargetPod.arrowTar.
		n = 2;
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
					Front3.b = false;
					police1.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					Front3.b = true;
					life--;
					
					// The icon at lifeCount-1 is hidden before the count drops. So with lifeCount
					// 1, icon 0 is hidden and the officer dies.
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police1.animation.CrossFade("death");
						// The collider and the Front3, Back3, Left3 and Right3 components on
						// police1 are disabled before police2 is switched on.
						police1.GetComponent<BoxCollider>().enabled=false;
						police1.GetComponent<Front3>().enabled=false;
						police1.GetComponent<Back3>().enabled=false;
						police1.GetComponent<Left3>().enabled=false;	
						police1.GetComponent<Right3>().enabled=false;
						police2.SetActive(true);
						lifebar1.SetActive(false);
						lifebar2.SetActive(true);
						TargetPod.arrowTar = 3;
						n=3;
						Front3.b = false;
						Right3.b = false;
						Left3.b = false;
						Back3.b = false;
						yield return new WaitForSeconds(2);
						police1.GetComponent<Animation>().enabled = false;
						gangster.GetComponent<Police10>().enabled = true;
						gangster.GetComponent<Police9>().enabled = false;
					}
			   }
		   
		}
		gangster.animation.CrossFade("idle");
		yield return new WaitForSeconds(0);	
		a = true;
	}
	
	void OnControllerColliderHit( ControllerColliderHit hit  ){
			// Every controller hit logs the collider name. A collider named destination and tagged
			// fail triggers both branches.
			print (hit.collider.name);
			if(hit.collider.name == "destination")
		{
			print (hit.collider.name);
			if (val == false)
			{
				val=true;
				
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

/*
 * Runs the gangster's punches against police1 and, once the last life icon is gone, brings in
 * police2 and passes control to Police8. Update recomputes distance each frame. Jumpp starts kill
 * only within 4.5 units while a is set, and kill checks the range again after its waits, so a
 * target that has moved away is not hit. OnControllerColliderHit ends the level on the destination
 * or on a fail-tagged collider.
 */
using UnityEngine;
using System.Collections;

public class Police7 : MonoBehaviour {
 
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
		// n starts at 0 and becomes 1 when police1 dies. Update copies it into policeman each
		// frame.
		n = 0;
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
					Front1.b = false;
					police1.animation.CrossFade("hit");
					yield return new WaitForSeconds(1);
					Front1.b = true;
					life--;
					
					// Example with lifeCount 2: the first hit hides playerLife[1] and leaves 1.
					// The second hides playerLife[0] and, since lifeCount is 1, runs the death
					// branch.
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount > 1)
					{
						lifeCount--;
					}
					
					else
					{
					
						police1.animation.CrossFade("death");
						police1.GetComponent<BoxCollider>().enabled=false;
						police1.GetComponent<Front1>().enabled=false;
						police1.GetComponent<Back1>().enabled=false;
						police1.GetComponent<Left1>().enabled=false;	
						police1.GetComponent<Right1>().enabled=false;
						police2.SetActive(true);
						lifebar1.SetActive(false);
						lifebar2.SetActive(true);
						TargetPod.arrowTar = 1;
						n=1;
						Front1.b = false;
						Right1.b = false;
						Left1.b = false;
						Back1.b = false;
						yield return new WaitForSeconds(2);
						police1.GetComponent<Animation>().enabled = false;
						gangster.GetComponent<Police8>().enabled = true;
						// Disabling Police7 stops its Update, but this coroutine keeps running to
						// its end and still sets a back to true.
						gangster.GetComponent<Police7>().enabled = false;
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

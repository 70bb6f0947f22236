/*
 * Behaves the same as Back2: same 0.9-unit reach, 6-unit backward ray and 2-second idle after a
 * miss. Each landed punch removes one entry of playerLife from view, and when lifeCount is already
 * 1 the gangster dies, both controls are disabled and the failure dialog follows after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Back3 : MonoBehaviour {

	public bool can;
	
	/// <summary>
	/// Static per class, so Back3.b is independent of the flags in Back, Back1 and Back2.
	/// </summary>
	public static bool b;
	public GameObject[] playerLife;
	public GameObject gangster,police,joystick,hitbutton;

	public int lifeCount;
	private int life = 150;
	public float distance;
	public  Vector3 backoffSets;
	RaycastHit backhit;
	Ray ray;

	
	// Use this for initialization
	void Start () {

		can = true;	
		b = true;
	}
	
	// Update is called once per frame
	void Update () {


		Vector3 back = transform.TransformDirection(Vector3.back);
		Debug.DrawRay(transform.position + new Vector3(backoffSets.x,backoffSets.y,backoffSets.z), back,Color.red);	
		distance = Vector3.Distance(gangster.transform.position,police.transform.position );
		Debug.Log ("distance of police is="+ distance);

		if(Physics.Raycast(transform.position+ new Vector3(backoffSets.x,backoffSets.y,backoffSets.z), back,out backhit,6f )){
			if(distance <= 0.9 && can){
				police.transform.LookAt(gangster.transform);
				StartCoroutine("kill");
				can = false;	
				
			}
		}
	}
	IEnumerator kill(){
		yield return new WaitForSeconds(1);
		// distance here is the value Update computed on the latest frame, not the one that started
		// the attempt.
		if(distance <= 0.9 && b ){
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade("punch");
			yield return new WaitForSeconds(1);
			if(distance <= 0.9){
				gangster.animation.CrossFade("hit");
				yield return new WaitForSeconds(1);
				life --;
				playerLife[lifeCount-1].SetActive(false);
				if(lifeCount>1)
				lifeCount--;
				else{
					gangster.animation.CrossFade("death");
					joystick.SetActive(false);
					hitbutton.SetActive(false);
					yield return new WaitForSeconds(2);
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				}
				
			}
		}else{
			if(b){
				police.animation.CrossFade("idle");
				yield return new WaitForSeconds(2);
				can= true;
			}
		}
		// Every attempt ends by allowing the next one.
		can = true;
	}
}

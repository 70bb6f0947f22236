/*
 * Lets a policeman attack the gangster when a leftward raycast from an offset point hits any
 * collider within 6 units and the two are at most 4.5 units apart. Each attack runs as a coroutine
 * gated by a, which rechecks range after 1 s and again after 2 s. Each hit removes one gangster
 * life icon. On the last one it disables the joystick and hit button and shows the failed dialog 2
 * s later.
 */
using UnityEngine;
using System.Collections;

public class Left : MonoBehaviour {

	private RaycastHit lefthit;
	private Ray ray ;
	public bool a ;
	/// <summary>
	/// Static, shared by all Left instances; when false, kill skips both branches and only re-arms
	/// a.
	/// </summary>
	public static bool b;
	public GameObject[] playerLife;
	public GameObject gangster;
	public GameObject police;
	public GameObject joystick;
	public GameObject hitbutton;
	public int lifeCount;
	public float distance;
	private int life = 150;
	public Vector3 leftoffSets;



	void Start () {
		a = true;
		b = true;

	}
	void Update () {

		Vector3 left = transform.TransformDirection(Vector3.left);
		// Draws only the direction at unit length, while the raycast below reaches 6 units.
		Debug.DrawRay(transform.position + new Vector3(leftoffSets.x,leftoffSets.y,leftoffSets.z), left, Color.red);
		distance = Vector3.Distance (gangster.transform.position, police.transform.position);
		Debug.Log ("distance of police is="+distance);
				// The hit collider is not inspected, so the distance check decides whether the
				// gangster is in reach.
				if (Physics.Raycast (transform.position + new Vector3(leftoffSets.x,leftoffSets.y,leftoffSets.z), left, out lefthit, 6) && distance <= 4.5 && a) {
			police.transform.LookAt(gangster.transform);
			StartCoroutine(kill ());
			a = false;
				}
		}
	IEnumerator kill()
	{
		yield return new WaitForSeconds(1f);

		if (distance <= 4.5 && b) {
			police.transform.LookAt(gangster.transform);
			police.animation.CrossFade ("punch");
					
		yield return new WaitForSeconds(1f);
					if(distance <= 4.5)
						{
							gangster.animation.CrossFade("hit");
							yield return new WaitForSeconds (1f);
							life --;
							playerLife[lifeCount-1].SetActive(false);
							if(lifeCount >1 )
								{
									lifeCount --;
								}
							else
								{
									gangster.animation.CrossFade("death");
									joystick.SetActive(false);
									hitbutton.SetActive(false);
										yield return new WaitForSeconds(2f);
										GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
								}
						}
				}
		else if (b) {
			police.animation.CrossFade ("idle");
			yield return new WaitForSeconds(5f);
			a = true ; 
			}
		// Every attempt ends by allowing the next one.
		a = true;
		}
}

/*
 * Turns this object every frame to face one of seven targets chosen by the static arrowTar, which
 * Start resets to 0; values 0 to 6 select arrowTarget through arrowTarget7, and any other value
 * leaves the rotation unchanged.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject arrowTarget, arrowTarget2, arrowTarget3, arrowTarget4, arrowTarget5, arrowTarget6, arrowTarget7;
	public static int arrowTar;
	void Start () {
		arrowTar = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (arrowTar == 0)
		transform.LookAt (arrowTarget.transform);
		else if (arrowTar == 1)
			transform.LookAt (arrowTarget2.transform);
		else if (arrowTar == 2)
			transform.LookAt (arrowTarget3.transform);
		else if (arrowTar == 3)
			transform.LookAt (arrowTarget4.transform);
		else if (arrowTar == 4)
			transform.LookAt (arrowTarget5.transform);	
		else if (arrowTar == 5)
			transform.LookAt (arrowTarget6.transform);	
		else if (arrowTar == 6)
			transform.LookAt (arrowTarget7.transform);	
	}
}

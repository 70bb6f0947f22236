/*
 * Raises the object's local y by 0.1 every frame, so the speed follows the frame rate.
 */
using UnityEngine;

public class DelItSelf : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.1f, transform.localPosition.z);
	}
}

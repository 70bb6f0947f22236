using UnityEngine;

/// <summary>
/// On the camera object: follows its current target at offset, looking at it. ChangeTarget and
/// SetTar hand it to target2, SetTar2 to target3; they come by SendMessageUpwards.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform target3;
	public Vector3 offset;
	Transform current;

	void Start () {
		current = target;
	}

	void LateUpdate () {
		transform.position = current.position + offset;
		transform.LookAt(current);
	}

	void ChangeTarget () {
		current = target2;
	}

	void SetTar () {
		current = target2;
	}

	void SetTar2 () {
		current = target3;
	}
}

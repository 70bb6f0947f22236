using UnityEngine;

public class tyrerotate2 : MonoBehaviour {
    public static bool tyreR;
    // Use this for initialization
    void Start () {
        // Static, so each instance's Start switches every tyre of this class off.
        tyreR = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (tyreR) {
            transform.Rotate(20f, 0f, 0f);
        }
    }
}

using UnityEngine;

public class tyrerotate3 : MonoBehaviour {
    public static bool tyreR;
	// Use this for initialization
	void Start () {
        tyreR = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (tyreR) {
            // Twenty degrees about local x per frame; 60 fps gives 1200 per second.
            transform.Rotate(20f, 0f, 0f);
        }
    }
}

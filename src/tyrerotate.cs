using UnityEngine;

public class tyrerotate : MonoBehaviour {
    // The vehicle's tyres, set in the scene.
    public Transform[] tyres;
	
	// Update is called once per frame
	void Update () {
        // Runs only while enabled; collisionBike1 switches it off when the rider gets off.
        foreach (Transform tyre in tyres) {
            tyre.Rotate(20f, 0f, 0f);
        }
    }
}

/*
 * On start, a fixed sequence runs. After 16 s the dog plays jump and the gangster's CharterScript
 * is turned off. 0.2 s later the dog's script is turned off and the gangster plays death. After 1
 * s more, both scripts are turned off again.
 */
using UnityEngine;
using System.Collections;

public class MainEffect : MonoBehaviour {
	
    public GameObject dog;
    public GameObject gangster;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine ("stop", 1f);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    IEnumerator stop(float f)
    {
        yield return new WaitForSeconds(16);
        dog.animation.Play("jump");
        gangster.gameObject.GetComponent<CharterScript>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        dog.gameObject.GetComponent<CharterScript>().enabled = false;
        gangster.animation.Play("death");
        yield return new WaitForSeconds(1);
        dog.GetComponent<CharterScript>().enabled = false;
        gangster.GetComponent<CharterScript>().enabled = false;
    }

}

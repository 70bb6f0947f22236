/*
 * Toggles the inner camera each time a click lands on this sprite, as judged by
 * Mybutton.HitChecker through UpperCamera, and swaps the sprite between cam1 and cam2 with a click
 * sound.
 */
using UnityEngine;

public class CameraSwitchScript : MonoBehaviour {
	bool FlagForCameraChange=false;
	public GameObject InsideCamera;
	public Camera UpperCamera;
	public Transform aimSprite;
	
	private bool checkCamera;
	public AudioClip clip;
	public Sprite cam1;
	public Sprite cam2;
	public GameObject dashBoard;
	// Use this for initialization
	void Awake()
	{
		// The tag lookup skips an inactive camera, so an inspector value is kept.
		if(InsideCamera==null)
			InsideCamera = GameObject.FindWithTag("innerCamera");
	}
	void Start () {
		// Only level indices up to 20 take UpperCamera from the MainCamera tag; later levels keep
		// the inspector value.
		if(Application.loadedLevel<=20)
		{
		UpperCamera=GameObject.FindWithTag("MainCamera").camera;
		}
		cam1=gameObject.GetComponent<SpriteRenderer>().sprite;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			if(Mybutton.HitChecker(this.transform.gameObject,UpperCamera))
			{
				audio.PlayOneShot(clip);
			if(!FlagForCameraChange)
			{
				FlagForCameraChange=true;
				InsideCamera.SetActive(FlagForCameraChange);
			 gameObject.GetComponent<SpriteRenderer>().sprite=cam2;
			}
			else
			{
				FlagForCameraChange=false;
				InsideCamera.SetActive(FlagForCameraChange);
					gameObject.GetComponent<SpriteRenderer>().sprite=cam1;
			}
		    }
		}
	}
	/// <summary>
	/// The flag and sprite stay as they were, so the next click toggles from the flag's value.
	/// </summary>
	public void CameraEnableDisable(bool a)
	{
		InsideCamera.SetActive(a);
	}
}

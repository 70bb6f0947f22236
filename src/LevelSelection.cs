/*
 * Drives a level-select screen: it unlocks level buttons up to a saved count, and on a click it
 * raycasts from the mouse to load either the clicked level, by its object name, or the scene two
 * build indices back.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public bool check;
	public GameObject backBtn,loading;
	public GameObject left, rite;
	public GameObject secpart1, secpart2,lev;
	RaycastHit hit;
	public GameObject[] levels;
	public int levelOpen;

	public AudioClip bsound;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	void Awake()
	{
		print(PlayerPrefs.GetInt("LevelOpen"));
		// A missing key reads as 0, so a first run opens one level, and a stored 16 is pulled back
		// to 15.
		if(PlayerPrefs.GetInt("LevelOpen")==0)
		{
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")==16)
		{
			PlayerPrefs.SetInt("LevelOpen",15);
		}
		levelOpen=PlayerPrefs.GetInt("LevelOpen");
		}

	void Start () {
		if(Application.platform==RuntimePlatform.Android)
		{		
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");  
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");////call our prompt dialogue fuction (java)
		}
	}

	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel-2);
		}
		// Each frame this enables the collider and hides the sprite of the first levelOpen
		// entries, so levels needs at least that many items; levelOpen 3 unlocks levels[0] to
		// levels[2].
		for(int i=0;i<levelOpen;i++)
		{
			levels[i].gameObject.GetComponent<BoxCollider>().enabled=true;
			levels[i].gameObject.GetComponent<SpriteRenderer>().enabled=false;
		}
		check = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
		if (check && Input.GetMouseButtonDown (0)) {
			audio.PlayOneShot(bsound);
			if(hit.collider!=null && hit.collider.gameObject!=backBtn && hit.collider.gameObject!=left && hit.collider.gameObject!=rite) {

					loading.SetActive(true);
					// The clicked object's name must match a scene name in the build.
					Application.LoadLevel (hit.collider.name);
			
			}
			if(hit.collider.gameObject==backBtn)
			{
				Application.LoadLevel (Application.loadedLevel-2);
			}
		}
	}
}

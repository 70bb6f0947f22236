/*
 * Runs the main menu. Start loads the ad networks, fetches and shows the "default" interstitial,
 * and on Android creates the native exit dialog. Update sends the back key and collider clicks to
 * the play, more-apps, feedback and exit actions.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour
{
	public static bool ads = false;
	Ray ray;
	RaycastHit hit;
	public GameObject dialogexit;
	public GameObject loading;
	public GameObject fb;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes, no;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	// Use this for initialization
	void Start()
	{
		AdNetworkID_Android.LoadAdNetworks();
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
		HZInterstitialAd.fetch("default");
		
		// show is called right after fetch, so whether an ad appears depends on the fetch having
		// finished.
		HZInterstitialAd.show("default");
		if (Application.platform == RuntimePlatform.Android)
		{
			
			// This Java class and its instance method must exist in the Android build.
			// exitClassObject stays null on other platforms, where the exit button does nothing.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
	
			exitClassObject.Call("CreateExitDialog");
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			// On back, an ad is requested before the native exit dialog opens.
			AdNetwork.showChartboost("Default");
			exitClassObject.Call("ShowExitDialog");
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);        
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);
			if (hit.collider.name == "play")
			{
				// Play always loads build index 2.
				Application.LoadLevel(2);
			}
			// Matches either by the collider's name or by the assigned moreapps object.
			if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
			{
				AdNetwork.moreAppsLink();
			}
			if (hit.collider.name == "feedback")
			{
				AdNetwork.SendFeedbackMail();
			}
			if (hit.collider.name == "exit" && Application.platform == RuntimePlatform.Android)
			{
				
				exitClassObject.Call("ShowExitDialog");
				
			}

		}
	}
	IEnumerator changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}
}

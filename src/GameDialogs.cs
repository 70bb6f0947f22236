/*
 * Shows the end-of-level and pause dialogs, pauses the game, shows an interstitial ad and moves
 * between scenes. Police scripts reach it through the main camera and call Dia_Failed. Dia_Success
 * also unlocks the next level and adds cash, both kept in PlayerPrefs. Time.timeScale and the
 * static isGamePaused flags on TimeController and TimeController1 carry the paused state between
 * these methods.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	
	int cash ;
	public static  bool ads = false ;
	// Raised by collisionBike1 for each "winner" trigger passed.
	public static int count;
	
	
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	
	public TextMesh timesuccess;
	public TextMesh timefail;
	public TextMesh tmcash;
	
	public GameObject btn_Paused ;
	public GameObject loading ;
	
	//set time for level " 0 just bcz the first of the next array is 0 "
	int[] timeToCompleteLevels = new int[]{0,0,0,10,160,140,120,100,120,130,145,150,165};
	
	void Start () 
	{
		// Resets the time scale on each scene load, since the success and failure dialogs leave it
		// at 0.
		Time.timeScale=1;
		btn_Paused = GameObject.Find("controllers/pause");
		tmcash.text = PlayerPrefs.GetInt("myCash").ToString();
	}
	
	
	void Update () 
	{
		
	}
	
	
	public void ShowAdd()
	{
		
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
		
		HZInterstitialAd.fetch("default");
		HZInterstitialAd.show("default");
		
		// The pause button is looked up once in Start; this test skips it when no object was found
		// at that path.
		if(btn_Paused)
			btn_Paused.SetActive( false ) ;
		
	}
	
	public void Dia_Success()
	{
		TimeController.isGamePaused = true ;
		success.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
		Time.timeScale = 0;
		
		// LevelOpen only grows: on scene index 5, it becomes 4 unless it already holds 4 or more.
		if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel-1)
		{
			PlayerPrefs.SetInt("LevelOpen",(Application.loadedLevel-1));
		}
		
		PlayerPrefs.SetInt("myCash",(PlayerPrefs.GetInt("myCash")+100));
		tmcash.text = PlayerPrefs.GetInt("myCash").ToString(); 
	}
	
	public void Dia_Failed()
	{
		TimeController.isGamePaused = true ;
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
		Time.timeScale =0;
		
	}
	
	public void Dia_Paused(bool a)
	{
		paused.SetActive(a);
		allBG.SetActive(a);
		DisableVehControls(!a);
	}
	
	public void Dia_GameOver()
	{
		// Unlike success and failure, game over and time up leave Time.timeScale unchanged.
		TimeController.isGamePaused = true ;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}
	
	public void Dia_TimesUp()
	{
		TimeController.isGamePaused = true ;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}
	
	public void DisableVehControls(bool a)
	{
		
	}
	
	public void Btn_Main()
	{
		Application.LoadLevel(0);
	}
	
	public void Btn_Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		loading.SetActive( true ) ;
	}
	
	public void Btn_Next()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public void Btn_Resume()
	{
		Dia_Paused(false);
		TimeController.isGamePaused = false ;
		TimeController1.isGamePaused = false ;
		// Undoes the pause: timeScale back to 1 and TimeController and TimeController1 no longer paused.
		Time.timeScale = 1;
	}
}

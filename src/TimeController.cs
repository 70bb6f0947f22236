/*
 * Runs a per-scene countdown, shows it on two text meshes and freezes the game with a times-up
 * dialog when it runs out. Update also handles Escape on Android and clicks on the pause button,
 * and the static flags expose pause and time-over state.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	
	public GameObject excavator1,dumper;
	
	public TextMesh timeTM, time;
	
	public float timeToCompleteLevel;
	public static bool isTimeOver;
	public static bool isGamePaused;
	public GameObject buttonPaused;
	public static bool a, b;

	public GameObject life;
	public Camera cam;
	public GameObject cam1;
	RaycastHit hit;
	Ray ray;
	bool checkIt;

	/// <summary>
	/// Indexed by Application.loadedLevel, so the scene index must be below the 21 entries; scene
	/// 7, for example, gets 150 seconds.
	/// </summary>
	int[] timeToCompleteLevels = {100,100,100,100,100,120,100,150,100,150,100,150,100,150,120,100,80,120,120,120,120};

	void Start () {

		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		
		checkIt = false;

		a = true;
		b = false;
		isTimeOver = false;
		isGamePaused = false;
	}
	
	void Update () 
	{

		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) 
		{
			Application.LoadLevel (0);
		}

		ray = cam.ScreenPointToRay (Input.mousePosition);
					if (Input.GetMouseButtonDown (0)) 
		{ 
								if (Physics.Raycast (ray, out hit)) 
				{
						if (hit.collider.gameObject == buttonPaused) 
			{
								GetComponent<GameDialogs> ().Dia_Paused (true);
								isGamePaused = true;
								Time.timeScale = 0;
				AdNetwork.showChartboost ("Default");
							}
					}
			}
		// Counting only runs while b is true, and Start sets it false; once the value drops below
		// zero it stops decreasing.
		if(b && timeToCompleteLevel >= 0 && !isGamePaused){
			timeToCompleteLevel -= Time.deltaTime;
			}
		if (timeToCompleteLevel < 0 && !isTimeOver) 
		{
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_TimesUp ();
			isTimeOver = true;
			Time.timeScale = 0.0F;
		}
		// The cast truncates toward zero, so 12.7 shows as 12 and any value between -1 and 0 shows
		// as 0.
		timeTM.text = ((int)timeToCompleteLevel).ToString ();
		time.text = ((int)timeToCompleteLevel).ToString ();
	}

	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_TimesUp ();
	
	}
}

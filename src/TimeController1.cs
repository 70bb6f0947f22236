/*
 * Counts down a per-scene time limit, pauses on a click on the pause button, and plays a jump
 * animation on a click on the jump button. When time runs out it shows the times-up dialog on the
 * object tagged Camera and freezes time, using the time-over flag that belongs to TimeController.
 */
using UnityEngine;
using System.Collections;

public class TimeController1 : MonoBehaviour
{

		public GameObject excavator1, dumper;
		public TextMesh timeTM;
		public float timeToCompleteLevel;
		public static bool isTimeOver;
		public static bool isGamePaused;
		public GameObject buttonPaused, jumpbutton;
		public static bool a, b;
		public GameObject life;
		public Camera cam;
		public GameObject cam1;
		RaycastHit hit;
		Ray ray;
		bool checkIt;

		/// <summary>
		/// Indexed by Application.loadedLevel, so the scene index must be below the 23 entries;
		/// scene 15 gets 150 seconds.
		/// </summary>
		int[] timeToCompleteLevels = {100, 100, 100, 100, 100, 120, 100, 150, 100, 150, 100, 120, 100, 100, 80, 150, 120, 100, 80, 120, 120, 120, 120};

		void Start ()
		{
			
				timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];
				checkIt = false;
				a = true;
				b = false;
				// Resets TimeController's static flag, which is the one Update checks and sets, so
				// both classes share one time-over state.
				TimeController.isTimeOver = false;
				isGamePaused = false;
			
		}
		/// <summary>
		/// Static and set false when a jump starts; the jump coroutine sets it true again three
		/// seconds later.
		/// </summary>
		public static bool j = true;
		void Update ()
		{
			
				if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
						Application.LoadLevel (0);
				}
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0)) { 
						if (Physics.Raycast (ray, out hit)) {
								if (hit.collider.gameObject == buttonPaused) {
										GetComponent<GameDialogs> ().Dia_Paused (true);
										isGamePaused = true;
						AdNetwork.showChartboost ("Default");
										Time.timeScale = 0;
								}
								if (hit.collider.gameObject == jumpbutton) {
										j = false;
										StartCoroutine ("jump");
								}
						}
				}
				// Unlike TimeController, nothing but the pause flag gates the countdown, so it
				// starts as soon as the scene runs.
				if (timeToCompleteLevel >= 0 && !isGamePaused) {
						timeToCompleteLevel -= Time.deltaTime;
				}
				
				// Looks up a "Camera" tag rather than MainCamera.
				if (timeToCompleteLevel < 0 && !TimeController.isTimeOver) {
						GameObject.FindWithTag ("Camera").GetComponent<GameDialogs> ().Dia_TimesUp ();
						TimeController.isTimeOver = true;
						Time.timeScale = 0.0F;
				}
				timeTM.text = ((int)timeToCompleteLevel).ToString ();
		}
	IEnumerator  jump(){
		GameObject.FindWithTag("character").animation.CrossFade("jump");
	   yield return new WaitForSeconds(3);
	   j=true;
		
		
	}
		IEnumerator Delay (float t)
		{
				yield return new WaitForSeconds (t);
				GameObject.FindWithTag ("Camera").GetComponent<GameDialogs> ().Dia_TimesUp ();
		
		}
}

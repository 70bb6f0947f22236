/*
 * Drives a wheel-collider vehicle from on-screen pads. Each frame Update casts a ray from hcamera
 * through the mouse (in the editor) or through each touch, turns hits on the gas, brake, gear,
 * camera and horn objects into the static apply_gas and apply_brakes flags and the gear state,
 * ramps the idle engine pitch, then converts the flags into motor or brake torque. Start must run
 * first: it places the pads, reads steering and drive preferences and creates the audio sources
 * Update uses. Input and torque are handled only while the car is started, not paused and not
 * over, and TimeController reports neither time-out nor pause.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	GameObject car;
	
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float enginePower;

	public float power;
	public float brake;
	public float steer;
	public float maxSteer = 30f;
	float yamount=0.0f;
	
	
	public bool isForwardGear;
	public bool isjoystickup;
	
	public float divider=30;
	private int keypressed=0;
	
	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	
	public GameObject joystick;
	public GameObject timeTextMesh;
	public GameObject excavatorinsand; 
	public GameObject sandindumper; 
	public Sprite gearForward;
	public Sprite gearReverse;
	public Sprite joyForward;
	public Sprite joyReverse;
	
	public GameObject excavatorbody;
	string gearstring="Forward";
	
	public Camera hcamera;
	
	bool front=false;
	bool back=false;
	
	/// <summary>
	/// Static, so every CarController and any other class see the same gas and brake state.
	/// </summary>
	public static bool apply_brakes;
	public static bool apply_gas=false;
	
	private bool isCollisionEnable=true;
	
	bool isPaused=false;
	bool animat=false;

	
	CarController carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	
	bool flag=false;
	Vector2 lastMousePosition;
	public float totalRotation=0;
	bool reachedMaxRotation=false;
	bool isMouseUp=false;
	RuntimePlatform platform;
	RaycastHit hitt;
	
	public int i;
	RaycastHit hit;
	RaycastHit hit2;
	
	Ray ray;
	
	bool isGameOver=false;
	WheelHit whit;
	
	public bool isFourWheelDrive;
	
	public bool isGameStart=false;
	
	public AudioClip sound_carIdle;
	public AudioClip sound_raceUp;
	public AudioClip sound_raceDown;
	public AudioSource carIdle_audio;
	public AudioSource raceUp_audio;
	public AudioClip crashsound;
	private float timeToCollide=0;
	private Texture2D handleTexture;
	
	RaycastHit hitinside;
	
	bool StartTheCar;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	
	
	public float Brake;
	
	public bool soundPlay=true;
	public bool soundStopFlag=true;
	private bool iscollided;
	
	
	bool status=false;
	private string previousCollider=string.Empty;
	
	private bool EngineStart=true;
	
	bool isGameFinished;
	
	public bool isGameHasMoreTires;	
	
	int levels;
	bool sir=false;
	bool camS;
	public GameObject cameraS;
	public GameObject inerCam; 
	public Sprite s1,s2;
	
	public Transform tyr1,tyr2;
	
	public static bool touchDown;
	
	
	public float forceStrength;
	
	
	void Start () {
		sir=false;
		camS=false;
		levels=Application.loadedLevel;
		isGameStart=true;
		EngineStart=false;
		StartTheCar=true;
		yamount=0;
		rigidbody.interpolation= RigidbodyInterpolation.Interpolate;
		timeToCollide=Time.timeSinceLevelLoad;
		isCollisionEnable=true;
		iscollided=false;
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear=true;
		isjoystickup=true;
		
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;
		
		// carscript holds this same component, found by its type name.
		carscript = (CarController)transform.GetComponent("CarController");
		
		
		flag=false;
		Vector3 dummy;
		// Each pad keeps its screen height and depth but is moved to Screen.width minus the
		// Utils.getX offset, then mapped back to the world through hcamera.
		dummy= hcamera.WorldToScreenPoint(GasPad.transform.position);
		dummy.x=Screen.width-Utils.getX(70f);
		
		Vector3 vec=hcamera.ScreenToWorldPoint(dummy);
		GasPad.transform.position=vec;
		
		dummy= hcamera.WorldToScreenPoint(BreakPad.transform.position);
		dummy.x=Screen.width-Utils.getX(160f);
		
		vec=hcamera.ScreenToWorldPoint(dummy);
		BreakPad.transform.position=vec;
		
		
		dummy= hcamera.WorldToScreenPoint(GearPad.transform.position);
		dummy.x=Screen.width-Utils.getX(100f);
		
		 vec=hcamera.ScreenToWorldPoint(dummy);
		GearPad.transform.position=vec;
		
		// Integer division: the default steer of 15 gives 18, and a stored 20 gives 13.
		divider=270/PlayerPrefs.GetInt("steer",15);
		// A missing key reads as 0, leaving rear-wheel drive.
		isFourWheelDrive= PlayerPrefs.GetInt("fourwheeldrive")==1?true:false;
		
		
		
		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
		
		
		// The idle sound loops and starts two seconds after Start.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode=AudioRolloffMode.Linear;
		carIdle_audio.volume = 1;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed(2);
		
		
		raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0;
		
		
		
	}
	
	/// <summary>
	/// SoundPlayOneTime and SoundStop set soundPlay and soundStopFlag in opposite directions;
	/// SoundStop also stops the idle loop.
	/// </summary>
	public void SoundPlayOneTime(){
		
		soundPlay=false;
		soundStopFlag=true;
		
	}
	
	public void SoundStop(){
		
		carIdle_audio.Stop();
		soundStopFlag=false;
		soundPlay=true;
			
		
	}
   public void isGameStarted(bool temp){
		isGameStart=temp;
	}
	
	public void Default(){
		GearPad.GetComponent<SpriteRenderer>().sprite =gearForward;
	}

	void Update () {
		RotateTyres();


		// When any of these checks fails, the wheel torques keep whatever was set last, such as
		// the clamp from Pause.
		if (!isPaused && !isGameOver && isGameStart  && !TimeController.isTimeOver  && ! TimeController.isGamePaused)
        {
				ray = hcamera.ScreenPointToRay (Input.mousePosition);
				if (Input.touchCount > 0) {
					ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
				}

				// Power, brake, pad tilt and centre of mass are reset every frame, so driving
				// persists only through apply_gas and apply_brakes.
				rigidbody.centerOfMass = Center_of_Mass;
				GasPad.transform.localRotation = Quaternion.Euler (0, 0, 0);
				BreakPad.transform.localRotation = Quaternion.Euler (0, 0, 0);
				power = 0;
				brake = 0;

				int touch = 0;
				Touch utouch;

				if (Input.touchCount == 0) {
					// On phones with no finger down, both flags are cleared, so lifting every
					// finger releases gas and brake.
					if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
						power = 0;
						brake = 0;
						apply_brakes = false;
						apply_gas = false;
					}
				}
				touchDown=false;
				int touchCount;
				if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) {
					ray = hcamera.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit)) {

						// Gas reacts to the held button on every frame, while brake, camera and
						// gear react only on the press frame, so one click flips the gear once.
						if (Input.GetMouseButton (0)) {
							// Start sets EngineStart false, so while the button is held over the
							// horn a one-shot plays each frame.
							if (hit.collider.gameObject == hornButton && EngineStart==false) {
								audio.PlayOneShot(hornSound);
							}

							//GasPad  Keypad manager
							if (hit.collider.gameObject == GasPad) {
								apply_gas = true;
								apply_brakes = false;
								 touchDown=true;
								
							}
						}

						if (Input.GetMouseButtonDown (0)) {
							if (hit.collider.gameObject == BreakPad) {
								Debug.Log(hit.collider.gameObject.name);
								apply_brakes = true;
								apply_gas = false;
							}

							
							if (hit.collider.gameObject == cameraS) {
								if(camS==false){
									

									inerCam.SetActive(true);
									camS=true;
								}
								else if(camS==true){
								
									

									inerCam.SetActive(false);
									camS=false;
								}
							}

							if (hit.collider.gameObject == GearPad) {
								Debug.Log(hit.collider.gameObject.name);
								if (isForwardGear==true) {
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=gearReverse;
								} else {
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=gearForward;
									
								}
								
								isForwardGear=!isForwardGear;

							}
						}

						// Releasing over either pad clears both flags; releasing elsewhere leaves
						// the brake set.
						if (Input.GetMouseButtonUp (0)) {
							if (Physics.Raycast (ray, out hit)) {
								if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
									power = 0;
									brake = 0;
									apply_brakes = false;
									apply_gas = false;
								}
							}
						}
					}
				// Pitch climbs 0.01 per frame while it is at most 1.4, so from 1.0 it passes 1.4
				// after 41 frames, and it falls 0.02 per frame while above 1.
				if (touchDown==true) {
					
					if (carIdle_audio.pitch<=1.4f) {
						carIdle_audio.pitch+=0.01f;
						
					} 
				} else if (touchDown==false) {
				
					if(carIdle_audio.pitch>1f){
						carIdle_audio.pitch-=0.02f;
						}else if(carIdle_audio.pitch<0f){
						carIdle_audio.pitch=0f;
						}	
				}
				} else {
					bool f = false;
					// Every touch is tested: a touch beginning on a pad sets its flags or toggles
					// the joystick, gear or camera, and one ending on gas or brake clears both
					// flags.
					for (touchCount=0; touchCount<Input.touchCount && isGameOver==false; touchCount++) {
						utouch = Input.GetTouch (touchCount);
						ray = hcamera.ScreenPointToRay (utouch.position);
							if (Physics.Raycast (ray, out hit)) {
								if (utouch.phase == TouchPhase.Began) {
									if (hit.collider.gameObject == hornButton && StartTheCar == true) {
										audio.PlayOneShot(hornSound);
									}

									if (hit.collider.gameObject == GasPad) {
										apply_gas = true;
										apply_brakes = false;
										touchDown=true;
									
									}
									if (hit.collider.gameObject == BreakPad) {
										apply_brakes = true;
										apply_gas = false;
									}
									//joystick manager
									if (hit.collider.gameObject == joystick) {
										if (isjoystickup==true) {
											 hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
									
											} else {
											 hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyForward;
										}
										isjoystickup=!isjoystickup;

									}
									if (hit.collider.gameObject == GearPad) {
										if (isForwardGear==true) {
											 hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=gearReverse;
										} else {
											 hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=gearForward;
											
										}
										
										 isForwardGear=!isForwardGear;

									}

									if (hit.collider.gameObject == cameraS) {
										if(camS==false){
											



											inerCam.SetActive(true);
											camS=true;
										
										} else if(camS==true){
											
										

											inerCam.SetActive(false);
											camS=false;
										}
									}

								}
								if (utouch.phase == TouchPhase.Ended) {
								
									if (hit.collider.gameObject == GasPad || 
										hit.collider.gameObject == BreakPad) {
										
										power = 0;
										brake = 0;
										apply_brakes = false;
										apply_gas = false;
									}
								}
						}
					}
				touchDown=false;
				// A second pass marks touchDown if any touch, in any phase, is over GasPad,
				// stopping at the first one found.
				for (touchCount=0; touchCount<Input.touchCount && isGameOver==false; touchCount++) {
					utouch = Input.GetTouch (touchCount);
					ray = hcamera.ScreenPointToRay (utouch.position);
						 if (Physics.Raycast (ray, out hit)) {
							
							if (hit.collider.gameObject == GasPad) {
								touchDown=true;
								
								
								break;
							}
						}
				}
				// Holding gas reasserts it only while the pitch is at most 1.4; once no finger is
				// on the pad, gas is cleared only on frames where the pitch is still at least 1.
				if (carIdle_audio.isPlaying && touchDown==true) {
					
					if (carIdle_audio.pitch<=1.4f) {
						carIdle_audio.pitch+=0.01f;
						apply_gas=true;
						apply_brakes=false;
						
					} 
				} else if (carIdle_audio.isPlaying && touchDown==false) {
						if (carIdle_audio.pitch>=1f){
								carIdle_audio.pitch-=0.02f;
						power=0f;
						brake=0f;
						apply_gas=false;
						
						}
				}
			
			}
			
			
			// Gas wins over brake when both flags are set. Brake torque is half the mass, so a
			// mass of 1200 gives 600, and braking also moves the centre of mass to
			// Center_of_Mass_Break.
			if (apply_gas) {
				GasPad.transform.localRotation = Quaternion.Euler (30, 0, 0);
				if (isForwardGear==true) {
					power = 0.6f;
				} else {
					power = -0.6f;
				}
			} else if (apply_brakes) {
				BreakPad.transform.localRotation = Quaternion.Euler (30, 0, 0);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				brake = rigidbody.mass*0.5f;
			}
			
			// With enginePower 400, full gas gives 240 forward or -240 in reverse.
			power = power * enginePower * 1f;
			// Only colliders 0 and 1 steer, taking the public steer value as it stands.
			GetCollider (0).steerAngle = steer;
			GetCollider (1).steerAngle = steer;
			
			if (brake > 0)
			{
				GetCollider (0).brakeTorque = brake;
				GetCollider (1).brakeTorque = brake;
				GetCollider (2).brakeTorque = brake;
				GetCollider (3).brakeTorque = brake;
				// While braking, drive torque is zeroed so the brakes are not fought.
				GetCollider (0).motorTorque = 0;
				GetCollider (1).motorTorque = 0;
				GetCollider (2).motorTorque = 0;
				GetCollider (3).motorTorque = 0;
			} 
			else
			{

				GetCollider (0).brakeTorque = 0;
				GetCollider (1).brakeTorque = 0;
				GetCollider (2).brakeTorque = 0;
				GetCollider (3).brakeTorque = 0;
			
				// Colliders 2 and 3 are always driven; four-wheel drive adds 0 and 1.
				GetCollider (2).motorTorque = power;
				GetCollider (3).motorTorque = power;
				
				if(isFourWheelDrive)
				{
					GetCollider (0).motorTorque = power;
					GetCollider (1).motorTorque = power;
					
				}
			}
	
			
			///steering
			if(PlayerPrefs.GetInt("steering")==0)
			{
	
				// With the steering pref at 0, the front disks follow the colliders' steer angle.
				frdisks[0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
				frdisks[1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);				
			
			}
			else{
				// Otherwise they follow device tilt: an acceleration.x of 0.5 gives 10 degrees.
				frdisks[0].localRotation = Quaternion.Euler (0,Input.acceleration.x*20f, 0);
				frdisks[1].localRotation = Quaternion.Euler (0,Input.acceleration.x*20f, 0);
			}
			
			if(isGameHasMoreTires)
			{
				// rpm times 6 is degrees per second, so 60 rpm turns a tyre 360 degrees each
				// second; tyres 4 and 5 need colliders 4 and 5.
				tyre[4].Rotate(GetCollider (4).rpm*6 * Time.deltaTime, 0,0);
				tyre[5].Rotate(GetCollider (5).rpm*6 * Time.deltaTime, 0,0);
			}
		
			// Collision handling is re-enabled half a second after timeToCollide, which Start
			// sets.
			if(Time.timeSinceLevelLoad-timeToCollide >0.5f && isCollisionEnable ==false)
			{
				isCollisionEnable=true;
			}
		}
	}
	
	
	public void stopAllSounds()
	{
		carIdle_audio.Stop();
		
	}
	
	/// <summary>
	/// Every tyre spins at wheel 0's rpm, but for tyres 4 and 5 of a car with more tyres, which
	/// Update turns with their own wheels. This runs even while paused.
	/// </summary>
	private void RotateTyres() {
		foreach(Transform t in tyre) {
			// Skipping by reference needs tyre to have at least six entries when
			// isGameHasMoreTires is set.
			if(isGameHasMoreTires && (t==tyre[4] || t==tyre[5])) continue;
			t.Rotate( GetCollider(0).rpm*6 * Time.deltaTime, 0,0);
		}
	}
	
	/// <summary>
	/// Fetches the component on every call; wheels needs at least four entries, or six with more
	/// tyres.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	public void ApplyBreaks()
	{
		Debug.Log (transform.name + " breaks");
	}
	
	/// <summary>
	/// Clamps all four wheels with brake torque of 0.9 times the mass and removes drive. Because
	/// Update skips torque while paused, the clamp holds until unpausing; even a call with false
	/// clamps, until the next Update overwrites the torques.
	/// </summary>
	public void Pause(bool val)
	{
		isGameFinished=val;
		isPaused=val;
		power=0;
		brake=0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider (0).brakeTorque = rigidbody.mass*0.9f;
		GetCollider (1).brakeTorque = rigidbody.mass*0.9f;
		GetCollider (2).brakeTorque = rigidbody.mass*0.9f;
		GetCollider (3).brakeTorque = rigidbody.mass*0.9f;
		
		GetCollider (0).motorTorque = 0;
		GetCollider (1).motorTorque = 0;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;
	
	}
	/// <summary>
	/// A true value stops Update from reading input or changing torque.
	/// </summary>
	void SetGameOverWithCrash(bool val)
	{
		isGameOver=val;
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
		
		
	}	
	
	void OnCollisionStay(Collision collision)
	{

		
	}	

	/// <summary>
	/// These helpers look only at the first touch and return false when there are no touches.
	/// </summary>
	bool isTouchDown(){
	if (Input.touchCount > 0) {
            if ( Input.GetTouch(0).phase == TouchPhase.Began)
                return true;
        }
        return false;
	}
	
	bool isTouchMoved(){
		if (Input.touchCount > 0) {
           if ( Input.GetTouch(0).phase == TouchPhase.Moved) {
                return true;
        }
	}
	return false;
	}
	
	
	bool isTouchEnded(){
		if (Input.touchCount > 0) {
            if ( Input.GetTouch(0).phase == TouchPhase.Ended)
                return true;
        }
        return false;
	}
}

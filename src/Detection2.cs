/*
 * Drives level outcomes from what the player's vehicle touches. OnTriggerEnter reacts by collider
 * name: "destination", "Parking3" and "Parking5" start enim, "Parking2" hands control from the car
 * to an animated character, and "Parking4" snaps the vehicle onto parkingRef4. OnCollisionEnter
 * hides one playerLife icon per new contact with anything outside the exempt tags and starts
 * levelFailed on the last icon. isCollided, together with OnCollisionExit, makes an ongoing
 * contact cost only one icon. Hitting "cars" pauses that car's CharterScript, and againstart
 * re-enables one after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour
{
    public GameObject parking;
    public GameObject parking3;
    public GameObject destinationPoint;
    public GameObject parkingRef;
    public GameObject parkingRef2;
    public GameObject parkingRef4;
    RaycastHit hit;
    bool parked;
    bool parked2;
    bool parked11, parked22;
    Camera cam;
    public GameObject[] playerLife;
    public AudioClip completeSound;
    public AudioClip crash;
    public Transform pi, water, waterfall, park, park2;
    public Transform parkTwo1, parkTwo2;
    int levels;
    bool charbost;
    public GameObject arrow1, arrow2, arrow3, arrow4,front;
    public GameObject hand;
    public GameObject woodsb;
    float direction,direction2;

    public Transform target,parkk,parkk2;

    public GameObject parking22, parking33,parking44,wall2;

    public GameObject liefs;
    bool p2,p3,p4,p;

    /// <summary>
    /// Static, so its value is shared across instances. Start clears it and reaching "Parking2"
    /// sets it.
    /// </summary>
    public static bool pizzaboy;
    public GameObject gamecontrol;
    public GameObject truckbackpart;
    public GameObject moveControl;
    public GameObject playerAnimal, moveJoyStick;

    /// <summary>
    /// Indexes playerLife[lifeCount - 1], so it must stay between 1 and playerLife.Length.
    /// </summary>
    public int lifeCount;
    /// <summary>
    /// Set after a contact costs a life and cleared in OnCollisionExit, so touching one obstacle
    /// continuously costs only one icon.
    /// </summary>
    bool isCollided;
    public AudioClip failSound;
    bool b;

    public static bool c2 = false;
    void Start()
    {
        parked11 = false;
        p = false;
        pizzaboy = false;
        charbost = false;
        GameObject.FindWithTag("pause").SetActive(true);
        levels = Application.loadedLevel;
        cam = GameObject.FindWithTag("MainCamera").camera;
        b = false;

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.up);

       

        if (Physics.Raycast(transform.position, -forward, out hit, 20f))
        {

        }
    }


   IEnumerator againstart()
    {
        yield return new WaitForSeconds(10);

        // Re-enables CharterScript on whichever object FindWithTag returns for "cars", which may
        // not be the car that was hit.
        GameObject.FindWithTag("cars").GetComponent<CharterScript>().enabled = true;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.collider.name == "destination")
        {

            transform.rigidbody.isKinematic = true;



            StartCoroutine("enim");

        }
        if (col.collider.name == "Parking" && p == false)
        {
            p = true;

            

        }

        if (col.collider.name == "Parking3" && p2 == false)
        {
                StartCoroutine("enim");
            p2 = true;

        }
        // The trigger object is deactivated so this branch cannot run twice. The vehicle is
        // frozen, the Player-tagged car's CarController and Rotation are disabled, and SetTar2 is
        // sent up from the camera.
        if (col.collider.name == "Parking2" && p3 == false)
        {
            transform.rigidbody.isKinematic = true;
            playerAnimal.GetComponent<Animation>().enabled =true;
            gamecontrol.SetActive(false);
            parking33.SetActive(true);
            arrow2.SetActive(false);
            arrow3.SetActive(true);
            col.collider.gameObject.SetActive(false);
            truckbackpart.SetActive(true);
            moveControl.SetActive(true);



            GameObject.FindWithTag("Player").GetComponent<CarController>().enabled = false;
            GameObject.FindWithTag("Player").GetComponent<Rotation>().enabled = false;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
            pizzaboy = true;
            p3 = true;
        }

        if (col.collider.name == "Parking4" && p4 == false)
        {
            parking44.SetActive(true);
            arrow3.SetActive(false);
            col.collider.gameObject.SetActive(false);
            transform.rigidbody.isKinematic = true;
            gamecontrol.SetActive(false);

            // Only x and z come from parkingRef4; the vehicle keeps its own height.
            transform.position = new Vector3(parkingRef4.transform.position.x, transform.position.y, parkingRef4.transform.position.z);
            transform.rotation = parkingRef4.transform.rotation;
            p4 = true;

        }
        // This branch has no flag, but deactivating the trigger object stops it from firing again.
        if (col.collider.name == "Parking5")
        {
            col.collider.gameObject.SetActive(false);
            transform.rigidbody.isKinematic = true;
            gamecontrol.SetActive(false);

            transform.position = new Vector3(parkingRef4.transform.position.x, transform.position.y, parkingRef4.transform.position.z);
            transform.rotation = parkingRef4.transform.rotation;
            StartCoroutine("enim");
            

        }


    }

    IEnumerator enim()
    {
        // The half-second wait runs before the game is paused. Setting Time.timeScale to 0 at the
        // end stops scaled waits in other coroutines from advancing.
        yield return new WaitForSeconds(0.5f);
        transform.rigidbody.isKinematic = true;
        audio.clip = completeSound;
        audio.PlayOneShot(completeSound);
        cam.GetComponent<GameDialogs>().Dia_Success();
        gamecontrol.SetActive(false);
        moveJoyStick.SetActive(false);
        Time.timeScale = 0;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "cars2")
        {
            col.collider.gameObject.GetComponent<CharterScript>().enabled = false;
            StartCoroutine("enim");
            Debug.Log("car");
        }

        // "cars" is not in the exempt list checked below, so this contact also costs a life.
        if (col.collider.tag == "cars")
        {
            col.collider.gameObject.GetComponent<CharterScript>().enabled = false;
            StartCoroutine("againstart");
            Debug.Log("car");
        }
        // Example: with lifeCount 2, hitting a cone hides playerLife[1] and sets isCollided. A
        // second obstacle touched while still in contact costs nothing. Leaving the cone re-arms
        // the check, and the next hit hides playerLife[0] and starts levelFailed.
        if (col.collider.tag != "ground" && col.collider.tag != "cars2" && col.collider.tag != "Street"&&  col.collider.tag != "parkref" && isCollided == false)
        {
            Debug.Log("Bus Takra with Cone " + life);
            transform.audio.Play();
            playerLife[lifeCount - 1].SetActive(false);
            if (lifeCount > 1)
            {
                lifeCount--;
            }
            else
            {
                Debug.Log("Bhai g dobara start karo" + col.collider.name);
                StartCoroutine("levelFailed");
            }
            isCollided = true;
        }
        if (col.collider.name == "cone")
        {
            Debug.Log("Bus Takra with Cone");
        }
    }
    int life = 150;
    IEnumerator levelFailed()
    {
        // The short waits let the kinematic switch take effect before the game is paused, since
        // scaled waits stop advancing once timeScale is 0.
        yield return new WaitForSeconds(0.02f);
        rigidbody.isKinematic = true;
        yield return new WaitForSeconds(0.01f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            audio.clip = failSound;
            audio.PlayOneShot(failSound);
        }
    
    void OnCollisionExit(Collision col)
    {
        // Leaving the ground is ignored because the vehicle keeps ground contact. Any other exit
        // re-arms damage, even from a contact that cost nothing.
        if (col.collider.tag != "ground")
        {
            isCollided = false;
        }
    }
}

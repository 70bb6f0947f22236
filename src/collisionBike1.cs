/*
 * Coin pickups add 20 to the saved "coins" pref and step through the parallel mycoins and myArrow
 * arrays, so the next coin and arrow are shown as the current ones are hidden. On odd level
 * indices 3 to 17, the fifth coin ends the level. Each counted crash hides one life icon, and the
 * last icon opens the failure dialog. Parking triggers either end the level at once or freeze the
 * vehicle, snap it to a reference and hand the camera to a walking phase through personWalk. Every
 * success path runs through the fire coroutine, which opens the dialog and then stops time.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Drives one vehicle through a level: collects coins into saved prefs, counts crashes against the
/// life icons and opens the success or failure dialog on the camera's GameDialogs.
/// </summary>
public class collisionBike1 : MonoBehaviour
{

    public static bool c2 = false;

    public TextMesh tmCash, tmCoins;
    public static bool person1, person2;
    public GameObject cube1;
    public GameObject cube2;
    /// <summary>
    /// Count of life icons still shown, 1-based: playerLife[lifeCount - 1] is the next one hidden,
    /// so it must start between 1 and playerLife.Length.
    /// </summary>
    public int lifeCount;
    RaycastHit hit;
    public GameObject personss;
    public GameObject parking;
    int counter;
    public GameObject finalPoint;
    public GameObject firstperson;
    public AudioClip coinSound;
    public GameObject arrow2;
    public GameObject vheicals;
    public GameObject parkingRef;
    /// <summary>
    /// isCollided is set when a crash is counted and cleared in OnCollisionExit, so staying in
    /// contact with one object costs a single life.
    /// </summary>
    bool parked, isCollided;
    public GameObject[] playerLife;
    /// <summary>
    /// Decremented on each crash but only written to the log; lifeCount is what decides failure.
    /// </summary>
    int life = 150;
    int levels;
    public Transform pi, water, waterfall;
    public AudioClip failSound;
    /// <summary>
    /// coinCheck stays true for one second after a pickup, so repeated trigger hits on the same
    /// coin in that window are ignored.
    /// </summary>
    public bool coinCheck, arrowCheck;
    bool b;
    bool x;
    public Texture r;
    GameObject xx;
    public GameObject[] mycoins, myArrow;

    // Use this for initialization
    void Start()
    {
        counter = 0;
        // Shows the saved running total across levels, while tmCoins shows only this level's
        // pickups.
        tmCash.text = PlayerPrefs.GetInt("coins").ToString();
        tmCoins.text = counter.ToString();

        coinCheck = false;
        person1 = false;
        person2 = false;
        // Build index of the loaded scene, compared against the odd indices in Update.
        levels = Application.loadedLevel;
        b = false;
        x = false;
    }

    // Update is called once per frame
    void Update()
    {
        // On these odd level indices, five coins end the level. b is set on the frame the fifth
        // coin is counted, so "fire" starts once.
        if (b)
        {
            return;
        }
        // On any other level index, reaching five coins only sets b, and the level must end
        // through a winner or parking trigger.
        if (levels == 3 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 5 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 7 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 9 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 11 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 13 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 15 && counter == 5)
        {
            StartCoroutine("fire");
        }
        if (levels == 17 && counter == 5)
        {
            StartCoroutine("fire");
        }
        b = counter == 5;
    }
    /// <summary>
    /// Clears coinCheck after one second of scaled time, which reopens coin pickups.
    /// </summary>
    IEnumerator delaycoin()
    {
        yield return new WaitForSeconds(1f);
        coinCheck = false;
    }
    int valuefarm;
    void OnTriggerEnter(Collider col)
    {
        // Each "winner" trigger raises GameDialogs.count by one, up to 5; once it reaches 5 it
        // stays there.
        if (col.collider.tag == "winner")
        {
            if (GameDialogs.count == 0)
            {
                GameDialogs.count = 1;
            }
            else if (GameDialogs.count == 1)
            {
                GameDialogs.count = 2;
            }
            else if (GameDialogs.count == 2)
            {
                GameDialogs.count = 3;
            }
            else if (GameDialogs.count == 3)
            {
                GameDialogs.count = 4;
            }
            else if (GameDialogs.count == 4)
            {
                GameDialogs.count = 5;
            }
            // fire starts on every winner contact, even once count is already 5.
            StartCoroutine("fire");
        }



        if (col.collider.tag == "coin" && !coinCheck)
        {
            // Example: a saved total of 100 becomes 120, and the cash text is refreshed from the
            // pref.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 20);
            tmCash.text = PlayerPrefs.GetInt("coins").ToString();
            // Example: with counter 0, entries 0 are hidden, counter becomes 1 and entries 1 are
            // shown. After the fifth coin, counter is 5 and nothing new is shown, so both arrays
            // need at least five entries.
            myArrow[counter].SetActive(false);
            mycoins[counter].SetActive(false);
            audio.clip = coinSound;
            audio.PlayOneShot(coinSound);
            counter = counter + 1;
            if (counter < 5)
            {
                mycoins[counter].SetActive(true);
                myArrow[counter].SetActive(true);
            }
            coinCheck = true;
            StartCoroutine("delaycoin");
            tmCoins.text = counter.ToString();
            Debug.Log("value" + counter + "");
        }
        if (col.GetComponent<Collider>().name == "Parking3")
        {
            Destroy(col.GetComponent<Collider>().gameObject);
            // Moves to parkingRef on x and z but keeps the current height, so the vehicle is not
            // dropped into or lifted off the ground.
            transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y,
                parkingRef.transform.position.z);
            // Kinematic stops physics from moving the vehicle while the camera switches to the
            // walking target.
            transform.GetComponent<Rigidbody>().isKinematic = true;
            GameObject.FindWithTag("Camera").SendMessageUpwards("SetTar");
            // Destroying Parking3 first keeps this branch from running again.
            StartCoroutine("personWalk");

        }
        if (col.GetComponent<Collider>().tag == "lite")
        {
            Destroy(col.GetComponent<Collider>().gameObject);
        }
        if (col.GetComponent<Collider>().name == "Parking2")
        {
            // Parking2 ends the level directly, with the vehicle frozen before the one-second wait
            // in fire.
            transform.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine("fire");
        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<Collider>().tag == "coin")
        {

        }
    }
    IEnumerator personWalk()
    {
        // After two seconds, the final point is shown, the camera is sent "SetTar2", and the
        // first-person object is hidden.
        yield return new WaitForSeconds(2f);
        finalPoint.SetActive(true);
        GameObject.FindWithTag("Camera").SendMessageUpwards("SetTar2");
        firstperson.SetActive(false);
        // Physics is turned back on, but tyrerotate is disabled, so the wheels stop turning.
        transform.GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<tyrerotate>().enabled = false;
        person1 = false;
    }
    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.collider.name);
        if (col.collider.name == "cube1" || col.collider.name == "cube2")
        {
            Destroy(col.collider.gameObject);
        }
        // Water starts a two-second failure delay. Because "water" is not among the excluded tags
        // below, the same contact also costs a life.
        if (col.collider.tag == "water")
        {
            StartCoroutine("end");
        }
        // Any tag outside this list counts as a crash, but only while isCollided is false.
        if (col.collider.tag != "ground" && col.collider.tag != "plane" && col.collider.tag != "lite" && col.collider.tag != "sss" &&
            col.collider.tag != "parkref" && col.collider.tag != "winner" && !isCollided)
        {
            life--;
            Debug.Log("Bus Takra with Cone " + life);
            transform.GetComponent<AudioSource>().Play();
            // Example: with lifeCount 3, icon 2 is hidden and lifeCount becomes 2. At lifeCount 1,
            // icon 0 is hidden, lifeCount stays 1 and the failure branch runs.
            playerLife[lifeCount - 1].SetActive(false);

            if (lifeCount > 1)
            {
                lifeCount--;
            }
            else
            {
                GameObject.FindWithTag("Camera").GetComponent<GameDialogs>().Dia_Failed();
                Debug.Log("Bhai g dobara start karo");
                GetComponent<Rigidbody>().isKinematic = true;
                GetComponent<AudioSource>().PlayOneShot(failSound);
            }
            isCollided = true;
        }

    }
    void OnCollisionExit(Collision col)
    {
        // Leaving any non-ground object rearms crash counting, including objects whose tags never
        // counted as a crash.
        if (col.collider.tag != "ground")
        {
            isCollided = false;
        }
    }

    IEnumerator end()
    {

        // The vehicle is frozen at once, and the failure dialog and sound follow two seconds
        // later.
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(2f);
        GameObject.FindWithTag("Camera").GetComponent<GameDialogs>().Dia_Failed();
        Debug.Log("Bhai g dobara start karo");
        GetComponent<AudioSource>().PlayOneShot(failSound);
    }
    IEnumerator fire()
    {
        // WaitForSeconds runs on scaled time, so this wait only completes while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(1);
        GameObject.FindWithTag("Camera").GetComponent<GameDialogs>().Dia_Success();
        TimeController.isGamePaused = true;
        // Zero timeScale halts physics and scaled coroutines until something restores it.
        Time.timeScale = 0;
    }
}

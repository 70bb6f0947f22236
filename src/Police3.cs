/*
 * Runs the gangster's melee fight against police1. Each of the three attack methods plays an
 * animation and queues a delayed sound. When police1 is within 0.9 units and no attack is in
 * progress, it also starts a matching kill coroutine. Update refreshes distance every frame, and
 * each kill coroutine re-reads it after its waits, so a hit lands only if police1 is still in
 * range. Each landed hit hides one playerLife icon; the last one plays police1's death, brings in
 * police2 and its life bar, and hands control to the Police4 component on the gangster. Collisions
 * with an object named destination or tagged fail pause the game and open the success or failure
 * dialog.
 */
using System.Collections;
using UnityEngine;

public class Police3 : MonoBehaviour
{
    public GameObject controls;
    public GameObject[] cashAnim;
    public AudioClip punchSound;
    public AudioClip sticksound;
    public AudioClip hitsound;
    public TextMesh tmCash;
    public GameObject gangster;
    public GameObject police1;
    public GameObject police2;
    public GameObject round;
    /// <summary>
    /// Distance from the gangster to police1, refreshed in Update and compared against 0.9 by the
    /// attack methods and kill coroutines.
    /// </summary>
    public float distance;
    /// <summary>
    /// Attack gate: cleared when a kill coroutine starts and set again at its end, so this
    /// component starts at most one kill coroutine at a time.
    /// </summary>
    public bool a;
    /// <summary>
    /// s, s1 and s2 each block a second start of their own sound coroutine (sound, sound1, sound2)
    /// until the pending one has played.
    /// </summary>
    public bool s;
    public bool s1;
    public bool s2;
    /// <summary>
    /// Life icons are hidden from the end backward. lifeCount must stay between 1 and
    /// playerLife.Length, or the index in the kill coroutines falls out of range.
    /// </summary>
    public GameObject[] playerLife;
    public GameObject lifebar1;
    public GameObject lifebar2;

    public TextMesh policeman;

    /// <summary>
    /// Hits left before knockout. For example, with 3 the hits hide playerLife[2], then [1], then
    /// [0], and the third hit finds lifeCount at 1 and runs the death branch.
    /// </summary>
    public int lifeCount;
    static bool val2;

    /// <summary>
    /// Value written to policeman every frame: 2 from Start, then 3 once police1 is knocked out.
    /// </summary>
    public int n;
    private int life = 150;

    /// <summary>
    /// Static, so one value is shared by all Police3 instances. It lets the success branch run once
    /// and is reset in Start.
    /// </summary>
    static bool val = false;
    // Use this for initialization
    void Start()
    {
        // Start resets every gate, including the static val, so a newly loaded scene can show
        // success again.
        n = 2;
        a = true;
        val = false;
        val2 = false;
        s = true;
        s1 = true;
        s2 = true;

    }

    // Update is called once per frame
    void Update()
    {
        policeman.text = n.ToString();
        // Sampling distance here means each kill coroutine sees the latest frame's value after
        // each of its waits.
        distance = Vector3.Distance(gangster.transform.position, police1.transform.position);
    }


    /// <summary>
    /// Punch: always cross-fades to punch and queues its sound. It starts kill only when police1 is
    /// in range and a is set, turning the gangster to face police1 first.
    /// </summary>
    void Jumpp()
    {
        gangster.animation.CrossFade("punch");
        if (s)
        {
            StartCoroutine("sound");
        }

        if (distance <= 0.9 && a == true)
        {
                    Debug.Log("distance of gangssteris =" + distance);
                    gangster.transform.LookAt(police1.transform);
                    StartCoroutine("kill");
                    a = false;
        }
    }

    /// <summary>
    /// Kick sound: plays punchSound 0.2 s after the call.
    /// </summary>
    IEnumerator sound2()
    {
        s2 = false;
        yield return new WaitForSeconds(0.2f);
        audio.clip = punchSound;
        audio.PlayOneShot(punchSound);
        s2 = true;
    }

    /// <summary>
    /// Kick: same flow as Jumpp, using the leg animation, sound2 and kill3.
    /// </summary>
    void Jumpp3()
    {
        gangster.animation.CrossFade("leg");
        if (s2)
        {
            StartCoroutine("sound2");
        }

        if (distance <= 0.9 && a == true)
        {
                    Debug.Log("distance of gangssteris =" + distance);
                    gangster.transform.LookAt(police1.transform);
                    StartCoroutine("kill3");
                    a = false;
        }
    }





    /// <summary>
    /// Punch sound after 0.5 s. WaitForSeconds uses scaled time, so this wait stalls while
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator sound()
    {
        s = false;
        yield return new WaitForSeconds(0.5f);
        audio.clip = punchSound;
        audio.PlayOneShot(punchSound);
        s = true;
    }

    /// <summary>
    /// Stick: same flow as Jumpp, using sound1 and kill2.
    /// </summary>
    void Jumpp2()
    {
        gangster.animation.CrossFade("stick");
        if (s1)
        {
            StartCoroutine("sound1");
        }
        if (distance <= 0.9 && a == true)
        {
                    Debug.Log("distance of gangssteris =" + distance);
                    gangster.transform.LookAt(police1.transform);
                    StartCoroutine("kill2");
                    a = false;
        }
    }

    /// <summary>
    /// Stick sound, played after the longest delay of the three (1.1 s) with sticksound instead of
    /// punchSound.
    /// </summary>
    IEnumerator sound1()
    {
        s1 = false;
        yield return new WaitForSeconds(1.1f);
        audio.clip = sticksound;
        audio.PlayOneShot(sticksound);
        s1 = true;
    }

    /// <summary>
    /// Resolves a punch. It waits 1 s, re-checks range, replays the punch, waits 0.01 s and checks
    /// again, so police1 is hit only if it stayed within 0.9 units at both checks. Otherwise it
    /// falls straight through to idle.
    /// </summary>
    IEnumerator kill()
    {

        yield return new WaitForSeconds(1);
        if (distance <= 0.9)
        {
                gangster.animation.CrossFade("punch");


                yield return new WaitForSeconds(0.01f);
                if (distance <= 0.9)
            {
                    // Front3.b is held false for the one second of police1's hit reaction and set
                    // true again afterward.
                    Front3.b = false;
                    police1.animation.CrossFade("hit");

                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);
                    yield return new WaitForSeconds(1);
                    Front3.b = true;
                    life--;
                    // The icon is hidden before lifeCount is lowered, so the final hit hides
                    // playerLife[0] and takes the else branch with lifeCount still 1.
                    playerLife[lifeCount - 1].SetActive(false);

                    if (lifeCount > 1)
                    {
                        lifeCount--;

                    }
                    else
                    {
                        // Knockout: police1 plays death and loses its collider and its four
                        // Front3/Back3/Left3/Right3 components, and police2 with its life bar
                        // takes over.
                        police1.animation.CrossFade("death");
                        audio.clip = hitsound;
                        audio.PlayOneShot(hitsound);

                        police1.GetComponent<BoxCollider>().enabled = false;
                        police1.GetComponent<Front3>().enabled = false;
                        police1.GetComponent<Back3>().enabled = false;
                        police1.GetComponent<Left3>().enabled = false;
                        police1.GetComponent<Right3>().enabled = false;

                        police2.SetActive(true);
                        lifebar1.SetActive(false);
                        lifebar2.SetActive(true);

                        // Sets the static TargetPod.arrowTar and clears the static b flag of all
                        // four direction classes.
                        TargetPod.arrowTar = 4;

                        n = 3;

                        Front3.b = false;
                        Right3.b = false;
                        Left3.b = false;
                        Back3.b = false;

                        // The 2 s wait lets the death animation play before police1's Animation is
                        // disabled and round is hidden.
                        yield return new WaitForSeconds(2);

                        round.SetActive(false);

                        police1.GetComponent<Animation>().enabled = false;

                        // Police4 is enabled before this component is disabled. Disabling a
                        // MonoBehaviour does not stop its coroutines, so the idle cross-fade and a
                        // = true below still run.
                        gangster.GetComponent<Police4>().enabled = true;
                        gangster.GetComponent<Police3>().enabled = false;

                    }

            }

        }
        // Reached both after a miss and after a hit, so a is restored either way.
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }

    /// <summary>
    /// Same sequence as kill for the stick, with 0.1 s between the two range checks.
    /// </summary>
    IEnumerator kill2()
    {
        yield return new WaitForSeconds(1);
        if (distance <= 0.9)
        {
gangster.animation.CrossFade("stick");


            yield return new WaitForSeconds(0.1f);
            if (distance <= 0.9)
            {
                Front3.b = false;
                police1.animation.CrossFade("hit");

                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front3.b = true;
                life--;
                playerLife[lifeCount - 1].SetActive(false);

                if (lifeCount > 1)
                {
                     lifeCount--;
                   
                }
                else
                {

                   
                    
                    police1.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);

                    police1.GetComponent<BoxCollider>().enabled = false;
                    police1.GetComponent<Front3>().enabled = false;
                    police1.GetComponent<Back3>().enabled = false;
                    police1.GetComponent<Left3>().enabled = false;
                    police1.GetComponent<Right3>().enabled = false;

                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);

                    TargetPod.arrowTar = 4;

                    n = 3;
                     Front3.b = false;
                    Right3.b = false;
                    Left3.b = false;
                    Back3.b = false;

                    yield return new WaitForSeconds(2);

                    round.SetActive(false);

                    police1.GetComponent<Animation>().enabled = false;

                    gangster.GetComponent<Police4>().enabled = true;

                    gangster.GetComponent<Police3>().enabled = false;

                }

            }

        }
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }

    /// <summary>
    /// Same sequence as kill for the kick, with 0.05 s between the two range checks.
    /// </summary>
    IEnumerator kill3()
    {
        yield return new WaitForSeconds(1);
        if (distance <= 0.9)
        {
gangster.animation.CrossFade("leg");

            yield return new WaitForSeconds(0.05f);
            if (distance <= 0.9)
            {
                Front3.b = false;
                police1.animation.CrossFade("hit");

                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front3.b = true;
                life--;
                playerLife[lifeCount - 1].SetActive(false);

                if (lifeCount > 1)
                {
                    lifeCount--;

                }
                else
                {

                    police1.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);

                    police1.GetComponent<BoxCollider>().enabled = false;
                    police1.GetComponent<Front3>().enabled = false;
                    police1.GetComponent<Back3>().enabled = false;
                    police1.GetComponent<Left3>().enabled = false;
                    police1.GetComponent<Right3>().enabled = false;

                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);

                    TargetPod.arrowTar = 4;

                    n = 3;
                    Front3.b = false;
                    Right3.b = false;
                    Left3.b = false;
                    Back3.b = false;

                    yield return new WaitForSeconds(2);

                    round.SetActive(false);

                    police1.GetComponent<Animation>().enabled = false;

                    gangster.GetComponent<Police4>().enabled = true;

                    gangster.GetComponent<Police3>().enabled = false;

                }

            }

        }
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }




    /// <summary>
    /// Unity sends this only to a GameObject whose CharacterController moves into a collider. It
    /// runs on every such contact, which is why the destination branch is guarded by val.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.name);
      
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);

            if (val == false)
            {


                val = true;
                // A timeScale of 0 freezes every scaled-time wait, including any pending sound or
                // kill coroutine.
                Time.timeScale = 0;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                // Shows the cash balance stored under the myCash key in PlayerPrefs.
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                controls.SetActive(false);
            }

        }
        // The fail branch has no once-only flag, so Dia_Failed is called on each contact with a
        // fail-tagged collider.
        if (hit.collider.tag == "fail")
        {
            
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);
        }
    }

}

/*
 * Runs the next stage of the gangster's fight, against whichever object is assigned to police1. It
 * has the same structure as Police3 but uses the Front4/Back4/Left4/Right4 components and flags.
 * Update keeps distance current, and the attack methods start a delayed sound and, when in range,
 * a kill coroutine that re-checks the distance before hitting. After the last life icon is hidden,
 * police1 dies, arrowTar becomes 5, n becomes 4, and control passes to the Police6 component on
 * the gangster. Contacts with destination or fail colliders pause time and show the matching
 * dialog.
 */
using System.Collections;
using UnityEngine;

public class Police4 : MonoBehaviour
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
    public float distance;
    /// <summary>
    /// Cleared by an attack that starts a kill coroutine and restored when that coroutine ends.
    /// While it is false, attacks only animate and play sound.
    /// </summary>
    public bool a;
    public bool s;
    public bool s1;
    public bool s2;
    public GameObject[] playerLife;
    public GameObject lifebar1;
    public GameObject lifebar2;

    public TextMesh policeman;

    /// <summary>
    /// Each landed hit hides playerLife[lifeCount - 1]. The knockout branch runs when that hit
    /// finds lifeCount at 1, so lifeCount equals the number of hits needed.
    /// </summary>
    public int lifeCount;
    static bool val2;

    /// <summary>
    /// Displayed through policeman: 3 while this stage runs, 4 after knockout.
    /// </summary>
    public int n;
    private int life = 150;

    /// <summary>
    /// Shared by all Police4 instances, and separate from Police3's own val.
    /// </summary>
    static bool val = false;
    // Use this for initialization
    void Start()
    {
        // Start runs the first time the component is enabled, so when Police3 enables it this sets
        // n to 3 and reopens every gate.
        n = 3;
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
        // Each kill coroutine re-reads this after its waits rather than measuring the distance
        // itself.
        distance = Vector3.Distance(gangster.transform.position, police1.transform.position);
    }


    /// <summary>
    /// Punch entry point. The animation and sound happen on every call, but kill starts only within
    /// 0.9 units while a is true.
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
    /// Plays punchSound for the kick after 0.2 s and re-arms s2.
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
    /// Kick entry point, matching Jumpp but starting sound2 and kill3.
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
    /// Plays punchSound 0.5 s after a punch. s stays false until then, so quick repeat punches
    /// queue no extra sounds.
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
    /// Stick entry point, matching Jumpp but starting sound1 and kill2.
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
    /// Plays sticksound after 1.1 s, holding s1 false for that long.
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
    /// Lands a punch only if police1 is within range at both checks, 1 s and then 0.01 s after the
    /// call. Otherwise it goes straight to the idle cross-fade.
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
                // Front4.b is false for the second police1 spends in its hit reaction.
                Front4.b = false;
                police1.animation.CrossFade("hit");

                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front4.b = true;
                life--;
                // Example: lifeCount 2 hides playerLife[1] and drops to 1. The next hit hides
                // playerLife[0] and enters the else branch.
                playerLife[lifeCount - 1].SetActive(false);

                if (lifeCount > 1)
                {
                    lifeCount--;

                }
                else
                {



                    // Police1 is removed from play: its death animation runs, its BoxCollider and
                    // four direction components are disabled, and police2 and lifebar2 replace
                    // lifebar1.
                    police1.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);

                    police1.GetComponent<BoxCollider>().enabled = false;
                    police1.GetComponent<Front4>().enabled = false;
                    police1.GetComponent<Back4>().enabled = false;
                    police1.GetComponent<Left4>().enabled = false;
                    police1.GetComponent<Right4>().enabled = false;

                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);

                    // Sets the static TargetPod.arrowTar to 5 and clears the b flag on all four
                    // direction classes.
                    TargetPod.arrowTar = 5;

                    n = 4;

                    Front4.b = false;
                    Right4.b = false;
                    Left4.b = false;
                    Back4.b = false;

                    // Police1's Animation is disabled only after this 2 s pause, giving the death
                    // cross-fade time to play.
                    yield return new WaitForSeconds(2);

                    round.SetActive(false);

                    police1.GetComponent<Animation>().enabled = false;

                    // Hands the gangster to Police6. This coroutine keeps running after Police4 is
                    // disabled, so the idle cross-fade and reset of a still follow.
                    gangster.GetComponent<Police6>().enabled = true;

                    gangster.GetComponent<Police4>().enabled = false;

                }

            }

        }
        // Both the miss path and the hit path end here, restoring a.
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }

    /// <summary>
    /// Stick variant of kill: 0.1 s separates its two range checks.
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
                Front4.b = false;
                police1.animation.CrossFade("hit");

                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front4.b = true;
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
                    police1.GetComponent<Front4>().enabled = false;
                    police1.GetComponent<Back4>().enabled = false;
                    police1.GetComponent<Left4>().enabled = false;
                    police1.GetComponent<Right4>().enabled = false;

                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);

                    TargetPod.arrowTar = 5;

                    n = 4;

                    Front4.b = false;
                    Right4.b = false;
                    Left4.b = false;
                    Back4.b = false;

                    yield return new WaitForSeconds(2);

                    round.SetActive(false);

                    police1.GetComponent<Animation>().enabled = false;

                    gangster.GetComponent<Police6>().enabled = true;

                    gangster.GetComponent<Police4>().enabled = false;

                }

            }

        }
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }

    /// <summary>
    /// Kick variant of kill: 0.05 s separates its two range checks.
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
                Front4.b = false;
                police1.animation.CrossFade("hit");

                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front4.b = true;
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
                    police1.GetComponent<Front4>().enabled = false;
                    police1.GetComponent<Back4>().enabled = false;
                    police1.GetComponent<Left4>().enabled = false;
                    police1.GetComponent<Right4>().enabled = false;

                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);

                    TargetPod.arrowTar = 5;

                    n = 4;

                    Front4.b = false;
                    Right4.b = false;
                    Left4.b = false;
                    Back4.b = false;

                    yield return new WaitForSeconds(2);

                    round.SetActive(false);

                    police1.GetComponent<Animation>().enabled = false;

                    gangster.GetComponent<Police6>().enabled = true;

                    gangster.GetComponent<Police4>().enabled = false;

                }

            }

        }
        gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0f);
        a = true;
    }




    /// <summary>
    /// Called for CharacterController contacts only. destination triggers success once per val
    /// reset, while fail has no such guard.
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
                // Pausing time also halts any WaitForSeconds in this component's coroutines.
                Time.timeScale = 0;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                // Displays the cash balance stored under the myCash key in PlayerPrefs.
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                controls.SetActive(false);
            }

        }
        if (hit.collider.tag == "fail")
        {

            // Shows the failure dialog, then pauses time and hides controls, on each contact with
            // a fail-tagged collider.
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);
        }
    }

}

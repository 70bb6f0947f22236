/*
 * Runs the gangster's fight against the last policeman after Kill_6 enables it, with the same
 * attack and hit flow but no further hand-off. Jumpp, Jumpp2 and Jumpp3 play punch, stick or leg
 * animations with delayed sounds. Within 0.9 units and with no strike pending, they start kill,
 * kill2 or kill3, which recheck the distance after their waits. Each landed hit hides one
 * playerLife entry. The final hit plays the death animation, hides lifebar, sets n to 4 and clears
 * the Front, Back, Left and Right flags, then opens the success dialog after 2 s. The collision
 * handler repeats Kill_6's destination and fail logic.
 */
using UnityEngine;
using System.Collections;

public class Kill_7 : MonoBehaviour
{

    public GameObject controls;
    public GameObject[] cashAnim;
    public AudioClip punchSound;
    public AudioClip sticksound;
    public AudioClip hitsound;
    public TextMesh tmCash;
    public GameObject gangster;
    public GameObject police;
   /// <summary>
   /// A separate static latch from Kill_6's, cleared in Start, so the destination success dialog
   /// opens once until Start runs again.
   /// </summary>
   private static bool val = false;
    public float distance;
    public bool a;
    public bool s;
    public bool s1;
    public bool s2;
    public GameObject[] playerLife;
    public GameObject lifebar;
    public TextMesh policeman;
    public int lifeCount;
    private static bool val2;
    public int n;
    private int life = 150;

    void Start()
    {
        // Starts at 3; the defeat sequence sets it to 4.
        n = 3;
        a = true;
        val = false;
        val2 = false;
        s = true;
        s1 = true;
        s2 = true;
    }

    void Update()
    {
        policeman.text = n.ToString();


        // Distance to police, read by the attack methods and checked again inside the kill
        // coroutines.
        distance = Vector3.Distance(gangster.transform.position, police.transform.position);
    }

    /// <summary>
    /// Punch attack: the animation and delayed sound play on every call, but kill starts only when
    /// in reach and a is true.
    /// </summary>
    void Jumpp()
    {
        gangster.animation.CrossFade("punch");
        if (s)
            StartCoroutine("sound");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police.transform);



            StartCoroutine("kill"); a = false;
        }
    }
    void Jumpp3()
    {
        gangster.animation.CrossFade("leg");
        if (s2)
            StartCoroutine("sound2");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police.transform);

            StartCoroutine("kill3"); a = false;
        }
    }

    /// <summary>
    /// s2, s and s1 each block their own sound coroutine while it waits (0.2 s, 0.5 s and 1.1 s).
    /// </summary>
    IEnumerator sound2()
    {
        s2 = false;
        yield return new WaitForSeconds(0.2f);
        audio.clip = punchSound;
        audio.PlayOneShot(punchSound);
        s2 = true;
    }

    IEnumerator sound()
    {
        s = false;
        yield return new WaitForSeconds(0.5f);
        audio.clip = punchSound;
        audio.PlayOneShot(punchSound);
        s = true;
    }

    void Jumpp2()
    {
        gangster.animation.CrossFade("stick");
        if (s1)
            StartCoroutine("sound1");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police.transform);



            StartCoroutine("kill2"); a = false;


        }
    }
    IEnumerator sound1()
    {
        s1 = false;

        yield return new WaitForSeconds(1.1f);
        audio.clip = sticksound;
        audio.PlayOneShot(sticksound);
        s1 = true;

    }

    /// <summary>
    /// After 1 s and again after 0.01 s, police must still be within 0.9 units for the hit to land.
    /// Front.b stays false for the 1 s hit reaction.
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
                Front.b = false;
                police.animation.CrossFade("hit");
                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front.b = true;
                life--;
                // Same countdown as Kill_6: with lifeCount 2, hits hide entries 1 then 0, and the
                // hit at lifeCount 1 is the defeat. A lifeCount of 0 would index -1.
                playerLife[lifeCount - 1].SetActive(false);
                if (lifeCount > 1)
                {
                    lifeCount--;
                }
                else
                {
                    // Unlike Kill_6, police keeps its collider and components; only lifebar is
                    // hidden and the four static b flags are cleared.
                    police.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);
                    lifebar.SetActive(false);
                    n = 4;
                                    Front.b = false;
                    Right.b = false;
                    Left.b = false;
                    Back.b = false;
                // Opens the success dialog after 2 s. Time is not paused here, unlike on the
                // destination path in OnControllerColliderHit.
                yield return new WaitForSeconds (2.0f);
					 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                }

            }


        }
        gangster.animation.CrossFade("idle");

        yield return new WaitForSeconds(0);
        // Re-armed on hit and miss alike, so the next attack can start a kill coroutine.
        a = true;
    }
    /// <summary>
    /// Stick version of kill, with a 0.1 s gap between the reach checks.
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

                Front.b = false;
                police.animation.CrossFade("hit");
                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front.b = true;
                life--;
                playerLife[lifeCount - 1].SetActive(false);
                if (lifeCount > 1)
                {
                    lifeCount--;
                }
                else
                {
                    police.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);
                    lifebar.SetActive(false);
                    n = 4;
                                    Front.b = false;
                    Right.b = false;
                    Left.b = false;
                    Back.b = false;
                yield return new WaitForSeconds (2.0f);
					 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                }

            }


        }
        gangster.animation.CrossFade("idle");

        yield return new WaitForSeconds(0);
        a = true;

    }
    /// <summary>
    /// Leg version of kill, with a 0.05 s gap between the reach checks.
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

                Front.b = false;
                police.animation.CrossFade("hit");
                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front.b = true;
                life--;
                playerLife[lifeCount - 1].SetActive(false);
                if (lifeCount > 1)
                {
                    lifeCount--;
                }
                else
                {
                    police.animation.CrossFade("death");
                    audio.clip = hitsound;
                    audio.PlayOneShot(hitsound);
                    lifebar.SetActive(false);
                    n = 4;
                                    Front.b = false;
                    Right.b = false;
                    Left.b = false;
                    Back.b = false;
                yield return new WaitForSeconds (2.0f);
					 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                }

            }


        }
        gangster.animation.CrossFade("idle");

        yield return new WaitForSeconds(0);
        a = true;
    }
    /// <summary>
    /// A destination touch pauses time and opens the success dialog once per val latch; a
    /// fail-tagged touch pauses time and opens the failure dialog every time.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.name);
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);
            if (!val)
            {
                val = true;
                Time.timeScale = 0.0f;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                controls.SetActive(false);

            }
        }
        if (hit.collider.tag == "fail")
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0.0f;
            controls.SetActive(false); ;
        }
    }
}

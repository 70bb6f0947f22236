/*
 * Drives the gangster's melee fight against police1 and, once police1 is down, hands the fight
 * over to Kill_7. Jumpp, Jumpp2 and Jumpp3 start a punch, stick or leg attack. Each plays its
 * animation and schedules a delayed sound. When the gangster is within 0.9 units and no strike is
 * pending, it also starts a kill coroutine, which re-reads the distance that Update refreshes
 * every frame, so the hit lands only if the two are still close after each wait. Each landed hit
 * hides one playerLife entry, and the last one runs the defeat sequence: it enables police2,
 * switches the life bars and enables Kill_7 in place of this component. Touching a destination or
 * fail collider pauses the game and opens the success or failure dialog.
 */
using UnityEngine;
using System.Collections;

public class Kill_6 : MonoBehaviour
{
    public  GameObject  controls;
    public GameObject[] cashAnim;
    public AudioClip punchSound;
    public AudioClip sticksound;
    public AudioClip hitsound;
    public TextMesh tmCash;
    public GameObject gangster;
    public GameObject police1;
    public GameObject police2;
    /// <summary>
    /// Static latch so the destination success dialog opens only once. Being static, it is shared
    /// by every Kill_6 instance, and Start clears it.
    /// </summary>
    private static bool val = false;
	public GameObject round;
    /// <summary>
    /// Gangster-to-police1 distance in world units, refreshed in Update; 0.9 or less counts as in
    /// reach.
    /// </summary>
    public float distance;
    /// <summary>
    /// True when no kill coroutine is pending. The attack methods set it false when they start one,
    /// and the coroutine sets it back at its end, so strikes cannot stack.
    /// </summary>
    public bool a;
    /// <summary>
    /// s, s1 and s2 are false while sound, sound1 or sound2 is waiting, so repeated attacks within
    /// that delay do not queue extra sounds.
    /// </summary>
    public bool s;
    public bool s1;
    public bool s2;
    /// <summary>
    /// lifeCount must stay between 1 and playerLife.Length, because each landed hit hides
    /// playerLife[lifeCount - 1]; a value of 0 would index -1.
    /// </summary>
    public GameObject[] playerLife;
    public GameObject lifebar1;
    public GameObject lifebar2;
    public TextMesh policeman;
    public int lifeCount;
    private static bool val2;
    /// <summary>
    /// Number written to the policeman text each frame; Start sets 2 and the defeat sequence sets
    /// 3.
    /// </summary>
    public int n;
    private int life = 150;
	
    void Start()
    {   n=2;
		a = true;
        val = false;
        val2 = false;
        s = true;
        s1 = true;
        s2= true;
    }

    void Update()
    {
        // Rewritten every frame, so a change to n shows without any other call.
        policeman.text = n.ToString();


        distance = Vector3.Distance(gangster.transform.position, police1.transform.position);
    }

    /// <summary>
    /// Punch attack. The animation and sound play on every call, even out of reach; only an
    /// in-reach call with a free strike turns to face police1 and starts kill.
    /// </summary>
    void Jumpp()
    {
        gangster.animation.CrossFade("punch");
        if (s)
            StartCoroutine("sound");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police1.transform);
             
           
           
          // Cleared right after starting the coroutine, so a second call before kill finishes
          // cannot start another.
          StartCoroutine("kill"); a = false;
        }
    }
    /// <summary>
    /// Leg attack, with the same flow as Jumpp but using sound2 and kill3.
    /// </summary>
    void Jumpp3()
    {
        gangster.animation.CrossFade("leg");
        if (s2)
            StartCoroutine("sound2");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police1.transform);
            
            StartCoroutine("kill3"); a = false;
        }
    }

    /// <summary>
    /// Plays the punch clip 0.2 s after the leg attack; s2 blocks a second sound2 until then.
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

    /// <summary>
    /// Stick attack, with the same flow as Jumpp but using sound1 (1.1 s delay, stick clip) and
    /// kill2.
    /// </summary>
    void Jumpp2()
    {
        gangster.animation.CrossFade("stick");
        if (s1)
            StartCoroutine("sound1");
        if (distance <= 0.9 && a)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police1.transform);
           
         
             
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
    /// Checks reach twice, after 1 s and again after the 0.01 s animation restart. If police1 has
    /// moved beyond 0.9 units in the meantime, it takes no hit and the gangster just returns to
    /// idle.
    /// </summary>
    IEnumerator kill()
    {    yield return new WaitForSeconds(1);
        if (distance <= 0.9)
        {
            gangster.animation.CrossFade("punch");
            yield return new WaitForSeconds(0.01f);
            if (distance <= 0.9)
            {
                // Front3.b is held false for the 1 s hit reaction and set true again afterwards.
                Front3.b = false;
                police1.animation.CrossFade("hit");
                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
                yield return new WaitForSeconds(1);
                Front3.b = true;
                life--;
                // Example with lifeCount 3: hits hide entries 2, 1 and 0. On the third hit
                // lifeCount is already 1, so the else branch runs the defeat sequence.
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
                    // Turns off police1's collider and its Front3, Back3, Left3 and Right3
                    // components, then brings in police2 and swaps lifebar1 for lifebar2.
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
                    // All four static b flags are cleared here, whereas the plain hit path sets
                    // Front3.b back to true.
                    Front3.b = false;
                    Right3.b = false;
                    Left3.b = false;
                    Back3.b = false;
                    // The 2 s wait lets the death animation play before round is hidden and
                    // control passes to Kill_7; this component disables itself last.
                    yield return new WaitForSeconds (2.0f);
					round.SetActive(false);
                    police1.animation.enabled = false;
                    gangster.GetComponent<Kill_7>().enabled = true;
                    gangster.GetComponent<Kill_6>().enabled = false;
                }

            }
            

        }
        // Reached on hit and miss alike, so a is re-armed either way.
        gangster.animation.CrossFade("idle");

        // A zero-second wait still yields until a later frame before a is re-armed.
        yield return new WaitForSeconds(0);
        a = true;
    }
    /// <summary>
    /// Same sequence as kill for the stick attack, with a 0.1 s pause between the two reach checks.
    /// </summary>
    IEnumerator kill2()
    {    yield return new WaitForSeconds(1);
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
                    police1.GetComponent<BoxCollider>().enabled=false;
                    police1.GetComponent<Front3>().enabled=false;
                    police1.GetComponent<Back3>().enabled=false;
                    police1.GetComponent<Left3>().enabled=false;
                    police1.GetComponent<Right3>().enabled=false;
                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);
                    TargetPod.arrowTar = 4;
                    n=3;
                    Front3.b = false;
                    Right3.b = false;
                    Left3.b = false;
                    Back3.b = false;
                    yield return new WaitForSeconds (2.0f);
					round.SetActive(false);
                    police1.animation.enabled = false;
                    gangster.GetComponent<Kill_7>().enabled = true;
                    gangster.GetComponent<Kill_6>().enabled = false;
                }
              
            }
         

        }
        gangster.animation.CrossFade("idle");

        yield return new WaitForSeconds(0);
        a = true;
        
    }
    /// <summary>
    /// Same sequence as kill for the leg attack, with a 0.05 s pause between the two reach checks.
    /// </summary>
    IEnumerator kill3()
    {    yield return new WaitForSeconds(1);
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
                    police1.GetComponent<BoxCollider>().enabled=false;
                    police1.GetComponent<Front3>().enabled=false;
                    police1.GetComponent<Back3>().enabled=false;
                    police1.GetComponent<Left3>().enabled=false;
                    police1.GetComponent<Right3>().enabled=false;
                    police2.SetActive(true);
                    lifebar1.SetActive(false);
                    lifebar2.SetActive(true);
                    TargetPod.arrowTar = 4;
                    n=3;
                    Front3.b = false;
                    Right3.b = false;
                    Left3.b = false;
                    Back3.b = false;
                    yield return new WaitForSeconds (2.0f);
					round.SetActive(false);
                    police1.animation.enabled = false;
                    gangster.GetComponent<Kill_7>().enabled = true;
                    gangster.GetComponent<Kill_6>().enabled = false;
                }
               
            }
          

        }
        gangster.animation.CrossFade("idle");

        yield return new WaitForSeconds(0);
        a = true;
    }
    /// <summary>
    /// Called by Unity when this object's CharacterController touches a collider while moving;
    /// every touch is logged by name.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.name);
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);
            // val lets the success path run once. Setting Time.timeScale to 0 freezes scaled time,
            // which also halts WaitForSeconds-based coroutines until it is raised again.
            if (!val)
            {
                val = true;
                Time.timeScale = 0.0f;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                controls.SetActive(false);

            }
        }
        // The fail path has no latch, so each touch of a fail-tagged collider opens the failure
        // dialog again.
        if (hit.collider.tag == "fail")
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0.0f;
            controls.SetActive(false); ;
        }
    }
	
	
	
}

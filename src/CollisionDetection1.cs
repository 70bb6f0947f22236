/*
 * Runs one melee exchange between the gangster and police1. Update refreshes their distance and
 * writes n to the policeman TextMesh each frame. Jumpp always plays a punch, and when the two are
 * within 4.5 units and no strike is pending it turns the gangster toward police1 and starts kill.
 * Each landed strike hides one playerLife icon, and the strike that hides the last icon takes
 * police1 out of play and brings in police2. Touching "destination" or a collider tagged "fail"
 * pauses the game and opens the matching dialog.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Melee fight against police1. When it is defeated, control passes to CollisionDetection22 on the
/// gangster.
/// </summary>
public class CollisionDetection1 : MonoBehaviour
{

    public GameObject controls;
    public GameObject[] cashAnim;

    public TextMesh tmCash;
    public GameObject gangster;
    public GameObject police1, police2;
    public float distance;
    /// <summary>
    /// Cleared when a strike starts and set again at the end of kill, so only one kill coroutine
    /// runs at a time.
    /// </summary>
    public bool a;
    public GameObject[] playerLife;
    public GameObject lifebar1, lifebar2;
    private int life = 150;
    public TextMesh policeman;
    public int n;
    /// <summary>
    /// Count of icons still shown. kill hides playerLife[lifeCount - 1], so this must stay between
    /// 1 and playerLife.Length. Example: at 3 it hides index 2 and drops to 2; at 1 it hides index
    /// 0 and police1 falls.
    /// </summary>
    public int lifeCount;
    void Start()
    {
        n = 0;
        a = true;
        val = false;
        val2 = false;
    }
    /// <summary>
    /// Static, so every instance of this class shares it; Start resets it. It keeps the success
    /// dialog to a single showing.
    /// </summary>
    static bool val = false;
    static bool val2 = false;
    void Update()
    {
        policeman.text = n.ToString();
        distance = Vector3.Distance(gangster.transform.position, police1.transform.position);
    }
    void Jumpp()
    {
        gangster.animation.CrossFade("punch");
        if (distance <= 4.5 && a == true)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police1.transform);
            StartCoroutine("kill");
            a = false;
        }
    }

    IEnumerator kill()
    {
            yield return new WaitForSeconds(1);
            // The distance is checked again after each wait because either figure may have moved
            // away; both checks must pass for the hit to land.
            if (distance <= 4.5)
            {
                gangster.animation.CrossFade("punch");
                yield return new WaitForSeconds(0.01f);
                if (distance <= 4.5)
                {
                    Front1.b = false;
                    police1.animation.CrossFade("hit");
               yield return new WaitForSeconds(1);
                      Front1.b = true;

                    life -= 1;

                    playerLife[lifeCount - 1].SetActive(false);
                    if (lifeCount > 1)
                    {
                        lifeCount--;
                    }
                    else
                    {
                        police1.animation.CrossFade("death"); police1.GetComponent<BoxCollider>().enabled = false;
                        police1.GetComponent<Front1>().enabled = false; police1.GetComponent<Back1>().enabled = false; police1.GetComponent<Left1>().enabled = false; police1.GetComponent<Right1>().enabled = false;
                        police2.SetActive(true); lifebar1.SetActive(false); lifebar2.SetActive(true);
                        TargetPod.arrowTar = 1; n = 1;
                        Front1.b = false; Right1.b = false; Left1.b = false; Back1.b = false;
                        // The two-second wait lets the death animation play before police1's
                        // Animation is switched off.
                        yield return new WaitForSeconds(2);
                        police1.animation.enabled = false;
                        gangster.GetComponent<CollisionDetection22>().enabled = true;
                        // Disabling this component does not stop the running coroutine, so it
                        // still returns the gangster to idle and resets a.
                        gangster.GetComponent<CollisionDetection1>().enabled = false;
                        
                    }

                }
            }
            gangster.animation.CrossFade("idle");
        yield return new WaitForSeconds(0);
        a = true;
    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.name);
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);
            if (!val)
            {
    
                val = true;
  
                     Time.timeScale = 0;
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                    tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                    controls.SetActive(false);
                
                
            }
        }
        // This branch is not guarded by val, so each contact with a fail collider opens the failed
        // dialog again.
        if (hit.collider.tag == "fail")
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);
        
        }

    }
}

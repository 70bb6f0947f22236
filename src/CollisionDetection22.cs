/*
 * Second round of the same melee exchange, fought against a single police object once this
 * component is enabled. Jumpp, kill and the collider handling work as in CollisionDetection1, but
 * with a 0.1-second gap between the punch and the hit check and with the Front2 family of flags.
 * When the last playerLife icon is hidden, the police plays its death animation, the life bar is
 * hidden and n becomes 2. After two more seconds the success dialog opens.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetection22 : MonoBehaviour
{

    public GameObject controls;
    public GameObject[] cashAnim;

    public TextMesh tmCash;
    public GameObject gangster;
    public GameObject police;
    public float distance;
    public bool a;
    public GameObject[] playerLife;
    public GameObject lifebar;
    private int life = 150;
    public TextMesh policeman;
    public int n;
    public int lifeCount;
    void Start()
    {
        // n starts at 1, the value CollisionDetection1 shows after police1 falls, so the counter
        // carries on from there.
        n = 1;
        a = true;
        val = false;
        val2 = false;
    }
    /// <summary>
    /// These statics are separate from CollisionDetection1's, because a static field belongs only
    /// to its own class.
    /// </summary>
    static bool val = false;
    static bool val2 = false;
    void Update()
    {
        policeman.text = n.ToString();
        distance = Vector3.Distance(gangster.transform.position, police.transform.position);
    }
    void Jumpp()
    {
        gangster.animation.CrossFade("punch");
        if (distance <= 4.5 && a == true)
        {
            Debug.Log("distance of gangssteris =" + distance);
            gangster.transform.LookAt(police.transform);
            StartCoroutine("kill");
            a = false;
        }
    }

    IEnumerator kill()
    {
        yield return new WaitForSeconds(1);
        if (distance <= 4.5)
        {
            gangster.animation.CrossFade("punch");
            yield return new WaitForSeconds(0.1f);
            if (distance <= 4.5)
            {
                Front2.b = false;
                police.animation.CrossFade("hit");
                yield return new WaitForSeconds(1);
                Front2.b = true;

                life -= 1;

                // The same index rule applies: lifeCount must stay between 1 and
                // playerLife.Length, and the icon at index 0 is the last one hidden.
                playerLife[lifeCount - 1].SetActive(false);
                if (lifeCount > 1)
                {
                    lifeCount--;
                }
                else
                {
                    police.animation.CrossFade("death"); lifebar.SetActive(false); n = 2;
                    Front2.b = false; Right2.b = false; Left2.b = false; Back2.b = false;
                    yield return new WaitForSeconds(2);
                    // Unlike the destination path, this success dialog leaves Time.timeScale
                    // unchanged.
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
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
        if (hit.collider.tag == "fail")
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);

        }

    }
}

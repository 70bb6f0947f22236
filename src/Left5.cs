/*
 * Each frame Update stores the police–gangster distance and casts a 6-unit ray to this object's
 * local left. A hit, together with a distance of at most 4.5 and a set to true, turns the police
 * toward the gangster and starts kill. kill re-tests the same 4.5 range twice, so a punch and its
 * hit only land if the gangster stays close. Each landed hit hides one life icon, and the last one
 * leads to death and the failed dialog.
 */
using UnityEngine;
using System.Collections;

public class Left5 : MonoBehaviour
{
    RaycastHit lefthit;
    Ray ray;

    public bool a;
    public static bool b;
    public GameObject[] playerLife;
    public GameObject gangster;
    public GameObject police;
    public GameObject joystick;
    public GameObject hitbutton;
    public int lifeCount;
    int life = 150;
    public float distance;
    public Vector3 leftoffSets;
    // Use this for initialization
    void Start()
    {
        a = true;
        b = true;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 left = transform.TransformDirection(Vector3.left);
        Debug.DrawRay(transform.position + new Vector3(leftoffSets.x, leftoffSets.y, leftoffSets.z), left, Color.red);
        distance = Vector3.Distance(gangster.transform.position, police.transform.position);
        Debug.Log("distance of police is=" + distance);
        // Here the range is 4.5, so an attack can start from much farther away than 0.9. The ray
        // must still hit within 6 units.
        if (Physics.Raycast(transform.position + new Vector3(leftoffSets.x, leftoffSets.y, leftoffSets.z), left, out lefthit, 6) && distance <= 4.5f && a == true)
        {
            police.transform.LookAt(gangster.transform);
            StartCoroutine("kill");
            a = false;
        }
    }

    IEnumerator kill()
    {

        yield return new WaitForSeconds(1);
        // After the 1 s wait, the range uses the distance Update stored in the latest frame. If
        // the gangster has gone beyond 4.5, or b is false, the punch is skipped.
        if (distance <= 4.5f && b == true)
        {
            police.transform.LookAt(gangster.transform);
            police.animation.CrossFade("punch");
            yield return new WaitForSeconds(1f);
            // The same 4.5 test applies after the punch, so a gangster that escapes during that
            // second loses no life.
            if (distance <= 4.5f)
            {
                gangster.animation.CrossFade("hit");
                yield return new WaitForSeconds(1f);
                life = life - 1;
                // Valid only while lifeCount is between 1 and playerLife.Length. Starting at 2,
                // this hides playerLife[1] and then playerLife[0], and the second of those hits
                // ends the game.
                playerLife[lifeCount - 1].SetActive(false);
                if (lifeCount > 1)
                {
                    lifeCount = lifeCount - 1;
                }
                else
                {
                    gangster.animation.CrossFade("death");
                    joystick.SetActive(false);
                    hitbutton.SetActive(false);
                    yield return new WaitForSeconds(2);
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                }

            }
        }
        else
        {
            if (b == true)
            {
                police.animation.CrossFade("idle");
                // The idle wait keeps the police from re-attacking for 1 s once the gangster is
                // out of range.
                yield return new WaitForSeconds(1);

                // Out of range, a is re-armed after 1 s idle.
                a = true;
            }
        }
        // Every attempt ends by allowing the next one.
        a = true;
    }
}

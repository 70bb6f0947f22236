/*
 * Runs the excavator dig cycle and hands control to the dumper after enough picks. A click on the
 * joystick sprite toggles status, plays "Take 001" and counts a pick. While status is true, Update
 * swings the body one way with growing steps and shows the sand in the dumper, then swings it back
 * once status is false. SwitchVehicle waits the clip's length, restores the joystick, and either
 * prompts for another fill or switches vehicles through the camera's VehicleController.
 */
using UnityEngine;
using System.Collections;
public class excavatormovement : MonoBehaviour
{
    bool status, isjoystickup;
    float yamount;
    RaycastHit hit, hit2;
    public Camera hcamera;
    Ray ray;
    public GameObject excavatorinsand, sandindumper, excavatorbody;
    public GameObject joystick;
    public GameObject dumperArrow;
    public GameObject sandpar;
    public Sprite joyForward;
    public Sprite joyReverse;
    public GameObject fillAgainTextMesh;
    Vector3 fillAgainTextMeshPos;
    public int howManyTimesPick;
    /// <summary>
    /// Picks needed per build index: 0 for indices 0 to 2 and 1 for 3 to 17, so the loaded level
    /// must be 17 or lower. With 0, SwitchVehicle never switches, because Counter is at least 1
    /// there.
    /// </summary>
    int[] pictimeCal = { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    int Counter;
    bool dumped;
    bool isJoyStickPressed;
    // Use this for initialization
    void Start()
    {
        if (sandpar)
        {
            sandpar.SetActive(false);
        }
        howManyTimesPick = pictimeCal[Application.loadedLevel];
        fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
        yamount = 0;
        isjoystickup = true;
        dumped = false;
    }

    // Update is called once per frame
    void Update()
    {


        // yamount grows by 0.005 each frame, not scaled by Time.deltaTime. It passes 0.69 after
        // about 139 frames (139 × 0.005 = 0.695).
        if (status && yamount <= 0.7f)
        {
            excavatorinsand.SetActive(true);
            yamount = yamount + 0.005f;
            if (yamount > 0.69)
            {
                if (Counter > 1 && !dumped)
                {
                    // Adds 0.5 to the dumper sand's y scale once per swing, from the second pick
                    // on, because dumped is reset in SwitchVehicle.
                    sandindumper.transform.localScale += new Vector3(0, 0.5f, 0);
                    dumped = true;
                }
                Debug.Log(yamount);
                status = false;
                excavatorinsand.SetActive(false);
                sandindumper.SetActive(true);
            }
            // Rotate adds yamount degrees each frame, so the swing speeds up as yamount grows.
            excavatorbody.transform.Rotate(0, yamount, 0);
        }

        if (status == false && yamount >= 0)
        {

            yamount = yamount - 0.005f;
            // Rotating back by the shrinking yamount mirrors the outward swing.
            excavatorbody.transform.Rotate(0, -yamount, 0);
            if (yamount >= 0.3)
            {
            }

        }

        ray = hcamera.ScreenPointToRay(Input.mousePosition);
        // isJoyStickPressed blocks new presses until the animation's length has passed.
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject == joystick
            && isJoyStickPressed == false)
        {
            fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
            fillAgainTextMesh.SetActive(false);
            Debug.Log("new "+hit.collider.gameObject.name);
            status = !status;
            hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
            isjoystickup = !isjoystickup;
            isJoyStickPressed = true;
            animation.Play("Take 001");

            Counter++;
            // The coroutine is timed to the clip length read from the Animation component.
            StartCoroutine("SwitchVehicle", animation["Take 001"].length);
        }

    }
    IEnumerator SwitchVehicle(float t)
    {
        yield return new WaitForSeconds(t);
        isJoyStickPressed = false;
        joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
        // Counter only increases, so this branch runs when it first equals howManyTimesPick.
        if (Counter == howManyTimesPick)
        {

            dumperArrow.SetActive(true);
            joystick.SetActive(false);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
            GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
            Debug.Log("Car Change");
            dumped = true;
        }
        else
        {
            fillAgainTextMesh.SetActive(true);
            dumped = false;
        }
    }
}

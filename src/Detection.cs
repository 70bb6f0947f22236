/*
 * Each frame, casts a ray up to 20 units along the object's local down axis. The first time it
 * hits a collider named "Parking", it makes the rigidbody kinematic, snaps x, z and rotation to
 * parkingRef while keeping y, and activates parking.
 */
using UnityEngine;

public class Detection : MonoBehaviour
{
    public GameObject parking;
    public GameObject parkingRef;
    /// <summary>
    /// Set on the first snap. Without it the body would be re-snapped every frame while it stays
    /// over the spot.
    /// </summary>
    bool status;


    RaycastHit hit;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.up);
        if (Physics.Raycast(transform.position, -forward, out hit, 20f))
        {



            if (hit.collider.name == "Parking" && status == false)
            {
                rigidbody.isKinematic = true;
                transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
                transform.rotation = parkingRef.transform.rotation;
                status = true;
                parking.SetActive(true);

            }

           

        }
    }
}

using UnityEngine;

public class MapPoint : MonoBehaviour
{
    public GameObject usercar;
    public GameObject point;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The marker follows usercar on x and z only and keeps its own height.
        point.transform.position = new Vector3(usercar.transform.position.x, point.transform.position.y, usercar.transform.position.z);

    }
}

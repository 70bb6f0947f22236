using UnityEngine;

public class MainButtons : MonoBehaviour
{
    public MainButtons()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The body is empty, so a button bound here has no effect.
    /// </summary>
    public void Btn_Play()
    {

    } // end of function 
}

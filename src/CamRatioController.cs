using UnityEngine;

public class CamRatioController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The camera is held at 16:9 whatever the window shape.
        GetComponent<Camera>().aspect = 16f / 9f;
    }

    // Update is called once per frame
    void Update ()
    {
	}
} // Class CamRatioController

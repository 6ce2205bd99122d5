using UnityEngine;

public class touch : MonoBehaviour
{
    public Touch[] touchs;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // This frame's touches are kept in one place for the piano keys.
        touchs = Input.touches;
	}
} // Class touch

using UnityEngine;

public class Controller : MonoBehaviour
{
    public static bool PAUSE = false;
    public static bool BLOOM = true;
    public static bool AA = true;
    /// <summary>
    /// The block currently held by the pointer; null when nothing is held.
    /// </summary>
    public Block b;
    
    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
	}
} // Class Controller

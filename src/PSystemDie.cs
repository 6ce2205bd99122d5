using UnityEngine;

public class PSystemDie : MonoBehaviour
{
    public string layer;


    // Use this for initialization
    void Start ()
    {
        // Draws the effect on the named sorting layer at order 2.
        particleSystem.renderer.sortingOrder = 2;
        particleSystem.renderer.sortingLayerName = layer;
    }

    // Update is called once per frame
    void Update ()
    {
        // The whole object is destroyed once all particles finish, so one-shot effects don't
        // accumulate.
        if (!particleSystem.IsAlive())
            Destroy(gameObject);
	}
} // Class PSystemDie

using UnityEngine;

public class FadeIn : MonoBehaviour
{
    public float rate, delay;

    float alpha = 0;

    // Use this for initialization
    void Start ()
    {
	}

    // Update is called once per frame
    void Update()
    {
        GetComponent<GUIText>().color = new Color(1f, 1f, 1f, alpha);
        // Alpha stays 0 until delay seconds pass, then rises by rate per second.
        delay -= 1 * Time.deltaTime;
        if (delay > 0f)
            return;

        alpha += rate * Time.deltaTime;
    }
} // Class FadeIn

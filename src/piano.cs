/*
 * A key played by touch: each frame it repaints its sprite in color and scans the touches that the
 * touch component stored. A touch over the key sounds it and spawns a tinted tap effect. canPlay
 * then blocks further sounds until a touch ends over the key.
 */
using UnityEngine;

public class piano : MonoBehaviour
{
    public Touch[] touchs;
    public Color color;
    public AudioClip sound;
    public ParticleSystem tap;
    private bool canPlay = true;
    private bool lit = false;
    

    public float colorChange = 0.2f;

    // Use this for initialization
    void Start ()
    {
	}

	// Update is called once per frame
	void Update ()
    {
        GetComponent<SpriteRenderer>().color = color;

        doTaps();
	}

    void OnMouseDown()
    {
    }

    void OnMouseUp()
    {
    }

    void spawnSys(Vector2 l)
    {
        ParticleSystem finger = Instantiate(tap) as ParticleSystem;
        finger.transform.position = l;
        finger.startColor = color;
    }

    void down()
    {
        canPlay = false;

        GetComponent<AudioSource>().PlayOneShot(sound);
    }

    public void doTaps()
    {
        // FindObjectOfType needs a touch object in the scene.
        Touch[] taps = FindObjectOfType<touch>().touchs;
        if (taps == null)
            return;

        for (int i = 0; i < taps.Length; ++i)
        {
            Touch j = taps[i];
            Vector2 l = j.position;
            l = Camera.main.ScreenToWorldPoint(l);
            if (collider2D.OverlapPoint(l))
            {
                // Releasing over the key dims it back, if a Began brightened it, and lets it play again.
                if (j.phase == TouchPhase.Ended || j.phase == TouchPhase.Canceled)
                {
                    canPlay = true;
                    if (lit)
                    {
                        // With colorChange at 0.2, a red of 0.6 rises to 0.8 on Began and drops
                        // back here.
                        color.r -= colorChange;
                        color.g -= colorChange;
                        color.b -= colorChange;
                    }
                    lit = false;
                    
                    // The return ends the scan, so later touches wait for the next frame.
                    return;
                }

                if (!canPlay || j.phase == TouchPhase.Stationary)
                    return;

                // A finger moving onto the key while it can play sounds the key without
                // brightening it.
                if (j.phase == TouchPhase.Began)
                {
                    color.r += colorChange;
                    color.g += colorChange;
                    color.b += colorChange;
                    canPlay = false;
                    lit = true;
                }

                spawnSys(l);
                down();
            }
        }
    }
} // Class piano

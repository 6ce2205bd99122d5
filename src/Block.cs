/*
 * A draggable block that spins, plays a random clip on each collision, and lights up when struck
 * by an object whose tag equals type, which a Goal reads through isLit. Stationary blocks only
 * spin, in Update. The rest spin, drag and fade only when a caller such as UIController runs tick
 * each frame. Controller.b names the one block being dragged.
 */
using System;
using UnityEngine;


public class Block : MonoBehaviour
{
    public AudioClip[] sounds;

    public Camera cam;

    public float deactiveRate = 1.01f;
    public float rotationRate;
    public float ballBoost = 1f;
    public Color color;
    public Controller control;
    public string type;
    public bool stationary;

    private bool mouseDown, picked, lit;

    private Color colorChange;

    void Start()
    {
        lit = false;

        colorChange.r = color.r;
        colorChange.g = color.g;
        colorChange.b = color.b;
        colorChange.a = color.a;
    }

    // Update is called once per frame
    void Update()
    {
        if (stationary && !Controller.PAUSE)
            transform.Rotate(new Vector3(0f, 0f, rotationRate * Time.deltaTime));

    }

    public void tick()
    {
        // Stationary blocks leave here, so once lit they stay lit.
        if (Controller.PAUSE || stationary)
            return;

        transform.Rotate(new Vector3(0f, 0f, rotationRate * Time.deltaTime));

        if (Input.GetMouseButtonDown(0))
            mouseDown = true;

        if (Input.GetMouseButtonUp(0))
        {
            mouseDown = false;
            picked = false;
            control.b = null;
        }

        if (mouseDown)
        {
            if (!picked)
            {
                Vector3 scale = transform.localScale;
                transform.localScale = new Vector3(scale.x * 4.5f, scale.y * 1.1f, scale.z);
                // The hit test runs on the block scaled 4.5 times wider and 1.1 times taller, and
                // the scale is restored right after.
                picked = transform.collider2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition));
                transform.localScale = scale;

            }
            if (picked)
            {
                if (control.b == null || control.b == this)
                {

                    control.b = this;
                    Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
                    transform.position = new Vector3(pos.x, pos.y, 0f);
                }
            }
        }

        if(lit)
        {
            colorChange.r *= deactiveRate;
            colorChange.g *= deactiveRate;
            colorChange.b *= deactiveRate;
            GetComponent<SpriteRenderer>().color = colorChange;
            // Each tick raises every channel by deactiveRate until all reach 1: with a red of 0.5
            // and a rate of 1.01, that takes 70 ticks.
            lit = !(colorChange.r >= 1f && colorChange.g >= 1f && colorChange.b >= 1f);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        AudioSource s = gameObject.GetComponent<AudioSource>();
        // An empty sounds array throws here, and the clip plays before the tag check.
        s.PlayOneShot(sounds[UnityEngine.Random.Range(0, sounds.Length)]);

        if (!collision.gameObject.CompareTag(type))
            return;

        colorChange.r = color.r;
        colorChange.g = color.g;
        colorChange.b = color.b;
        colorChange.a = color.a;


        lit = true;

        // The struck object needs a Rigidbody2D, and its speed is scaled by ballBoost.
        collision.gameObject.rigidbody2D.velocity *= ballBoost;
    }

    public bool isLit()
    {
        return this.lit;
    }
    public void setPicked(bool p)
    {
        picked = p;
    }
} // Class Block

/*
 * A goal that switches on only while all its blocks are lit, and counts hits from balls bearing
 * its tag. Start spawns three tinted particle systems and hides the sprite, and when no blocks
 * were assigned it collects them by name. Update rechecks the blocks every frame. Turning on shows
 * the sprite with a flare and a sound, and turning off hides it and refills count to maxCount.
 * Hits while on spend count, and at zero done is set, which LevelComplete reads.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class Goal : MonoBehaviour
{
    public ParticleSystem system1, system2, system3;
    public Color color;
    public int maxCount;
    public float flareFlux = 1.005f;
    public float maxFlareFlux = 1.5f;
    public string tag = "BallBlue";
    public AudioClip ballHit;
    public AudioClip activate;
    public AudioClip deactivate;
    public AudioClip complete;
    public Block[] blocks;

    public ParticleSystem ballHit1, ballHit2, flare;


    bool active;
    /// <summary>
    /// Nothing here clears done, even if the goal later turns off.
    /// </summary>
    public bool done;
    int count;


	// Use this for initialization
	void Start ()
    {
        ParticleSystem particle;
        particle = (ParticleSystem)Instantiate(system1);
        particle.startColor = color;
        particle.transform.position = transform.position;

        particle = (ParticleSystem)Instantiate(system2);
        particle.startColor = color;
        particle.transform.position = transform.position;

        particle = (ParticleSystem)Instantiate(system3);
        particle.startColor = color;
        particle.transform.position = transform.position;

        transform.localScale = new Vector3(1f, 0.55f, 0f);

        GetComponent<SpriteRenderer>().enabled = false;

        count = maxCount;

        // A goal named "GoalBlue" takes every block whose type contains "blue", such as
        // "BallBlue". A name under four characters makes Substring throw.
        if (blocks.Length < 1)
        {
            ArrayList tempList = new ArrayList();
            Block[] temp = FindObjectsOfType<Block>();

            for (int i = 0; i < temp.Length; i++)
                if (temp[i].type.ToLower().Contains(gameObject.name.Substring(4).ToLower()))
                    tempList.Add(temp[i]);

            blocks = new Block[tempList.Count];
            for (int i = 0; i < tempList.Count; i++)
                blocks[i] = (Block)tempList[i];

        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // With no blocks the loop finds none dark, so the goal counts as on from the first frame.
        bool tempActive = true;
        for (int i = 0; i < blocks.Length; i++)
            if (!blocks[i].isLit())
            {
                tempActive = false;
                break;
            }


        if (tempActive && !active)
        {
            active = true;

            
            GetComponent<AudioSource>().PlayOneShot(activate);
            GetComponent<SpriteRenderer>().enabled = true;

            ParticleSystem particle = (ParticleSystem)Instantiate(flare);
            particle.startColor = color;
            particle.transform.position = transform.position;
            particle.transform.Translate(0f, -0.01f, 0f);
            
        }

        if (!tempActive)
        {
            active = false;

            // The sprite shows only while the goal is on, so the deactivate clip plays once per
            // switch-off.
            if(GetComponent<SpriteRenderer>().enabled)
                GetComponent<AudioSource>().PlayOneShot(deactivate);

            GetComponent<SpriteRenderer>().enabled = false;


            count = maxCount;
        }

        // The scale pulses: at 1.005 per frame, x grows from 1 past 1.5 in 82 frames. The inverted
        // rate then shrinks it below 1/1.5 before it flips back.
        transform.localScale *= flareFlux;

        if (transform.localScale.x > maxFlareFlux || transform.localScale.x < 1f / maxFlareFlux)
            flareFlux = 1f / flareFlux;

        if(GetComponent<LevelComplete>() != null)
            GetComponent<LevelComplete>().complete = done;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!active)
            return;

        if (!collision.gameObject.CompareTag(tag))
            return;

        ParticleSystem temp1 = (ParticleSystem)Instantiate(ballHit1);
        temp1.transform.position = transform.position;
        ParticleSystem temp2 = (ParticleSystem)Instantiate(ballHit2);
        temp2.startColor = color;
        temp2.transform.position = transform.position;

        ParticleSystem temp3 = (ParticleSystem)Instantiate(flare);
        temp3.startColor = color;
        temp3.transform.position = transform.position;
        temp3.transform.Translate(0f, -0.05f, 0f);

        count--;

        if (count <= 0)
            done = true;

        GetComponent<AudioSource>().PlayOneShot(ballHit);

        if (done && count <= 0)
        {
            GetComponent<AudioSource>().PlayOneShot(complete);
            // Setting count to 9000 keeps later hits from reaching zero again, so the complete
            // clip plays once.
            count = 9000;
        }
    }
} // Class Goal

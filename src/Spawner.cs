/*
 * Periodically clones the source ball at this position and pushes it with force toward angle
 * degrees, varied by up to angleVar either way.
 */
using System;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float angle, angleVar, force, rate;
    public bool spawn = true;
    public Ball source;

    public float update=0f;

	// Use this for initialization
	void Start ()
    {
        // The interval is stored in seconds: a rate of 30 becomes 0.5 s between spawns.
        rate = rate / 60f;
	}

	// Update is called once per frame
	void Update ()
    {
        update += 1 * Time.deltaTime;
        if (update >= rate)
        {
            update = 0f;

            Ball temp;
            temp = (Ball)Instantiate(source);
            temp.transform.position = transform.position;
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(force * Mathf.Cos(Mathf.Deg2Rad * (angle + UnityEngine.Random.Range(-angleVar, angleVar))), force * Mathf.Sin(Mathf.Deg2Rad * (angle + UnityEngine.Random.Range(-angleVar, angleVar)))));
        }

	}
} // Class Spawner

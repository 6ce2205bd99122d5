/*
 * A colored ball. It tints its sprite with color at start and removes itself once it falls below y
 * = -50. On each collision it spawns a particle effect, tinted with that color, at its position.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Goal goal;
    public ParticleSystem bounceEffect;
    public ParticleSystem deathSystem;
    public Color color;

	// Use this for initialization
	void Start ()
    {
        GetComponent<SpriteRenderer>().color = color;
	}

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < -50f)
            Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Hitting a Goal-tagged object ends the ball with the death effect; any other contact only
        // leaves a bounce effect.
        if (collision.gameObject.CompareTag("Goal"))
        {
            ParticleSystem particle = (ParticleSystem)Instantiate(deathSystem);
            particle.transform.position = transform.position;
            particle.startColor = color;
            Destroy(gameObject);
        }
        else
        {
            ParticleSystem particle = (ParticleSystem)Instantiate(bounceEffect);
            particle.startColor = color;
            particle.transform.position = transform.position;
        }
    }
} // Class Ball

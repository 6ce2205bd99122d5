// Stand-in for the Unity engine's 2D physics: box colliders, bodies under gravity, and contacts that
// send OnCollisionEnter2D with no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point)
        {
            float angle = -transform.eulerAngles.z * Mathf.Deg2Rad;
            float dx = point.x - transform.position.x, dy = point.y - transform.position.y;
            float x = dx * Mathf.Cos(angle) - dy * Mathf.Sin(angle);
            float y = dx * Mathf.Sin(angle) + dy * Mathf.Cos(angle);
            return enabled && Math.Abs(x) <= Math.Abs(transform.localScale.x) / 2f && Math.Abs(y) <= Math.Abs(transform.localScale.y) / 2f;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            // Velocity changes at once by force times 0.02, as for a mass of 1. Unity instead
            // applies the force at its next physics step, divided by mass.
            velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject.rigidbody2D == null && b.gameObject.rigidbody2D == null)
                        continue;
                    // Contact means one box holds the other's centre, unlike Unity, which tests
                    // the full shapes.
                    if (!a.OverlapPoint(b.transform.position) && !b.OverlapPoint(a.transform.position))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            touching = now;
        }
    }
}

// Stand-in for the Unity engine's camera, screen, renderers and particle systems; nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? ratio;

        public float aspect
        {
            get { return ratio ?? (float)Screen.width / Screen.height; }
            set { ratio = value; }
        }

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x / Screen.width * 2f - 1f) * 5f * aspect,
                eye.y + (position.y / Screen.height * 2f - 1f) * 5f, eye.z + position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1024 by 768 screen, where Unity reports the real window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public float duration;
        public float time;

        public bool IsAlive()
        {
            return time < duration;
        }
    }
}

// Stand-in for the Unity engine's input: the host's pointer, left button and touches for this frame.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool held, pressed, released;

        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; internal set; }

        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetMouseButtonUp(int button) => released;
    }
}

// Stand-in for the Unity engine's IMGUI: each widget drawn in a frame is recorded as a line of
// Engine.widgets, and the host's press or slider value for it is handed back. Layout draws nothing.
using System.Globalization;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle(), label = new GUIStyle();
    }

    public class GUILayoutOption
    {
    }

    public class GUIText : Behaviour
    {
        public Color color;
    }

    public static class GUI
    {
        static GUISkin plain = new GUISkin(), current = plain;
        public static bool enabled = true;

        public static GUISkin skin
        {
            get { return current; }
            set { current = value ?? plain; }
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which changes GUI.matrix so that later widgets
        /// are drawn scaled.
        /// </summary>
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
    }

    public static class GUILayout
    {
        static int Draw(string widget)
        {
            Engine.widgets.Add(widget + (GUI.enabled ? "" : " (disabled)"));
            return Engine.widgets.Count - 1;
        }

        static bool Pressed(int widget) => GUI.enabled && widget == Engine.press;

        public static bool Button(string text, params GUILayoutOption[] options) => Pressed(Draw("button " + text));
        public static void Label(string text, params GUILayoutOption[] options) => Draw("label " + text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Draw("label " + text);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value != Pressed(Draw("toggle " + (value ? "on" : "off")));

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            int widget = Draw("slider " + value.ToString(CultureInfo.InvariantCulture));
            return GUI.enabled && widget == Engine.slide ? System.Math.Clamp(Engine.slideValue, leftValue, rightValue) : value;
        }

        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption();
        /// <summary>
        /// Returns the position unchanged, where Unity returns wherever the user has scrolled to.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition) => scrollPosition;
        public static void EndScrollView() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }
    }
}

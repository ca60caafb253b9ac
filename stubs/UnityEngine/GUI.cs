// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin): the
// engine can't be had here. Nothing is drawn: each OnGUI pass records the texts it shows, in order,
// so that a host can read the screen, and carries out the host's clicks and typing.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class GuiPass
    {
        internal static List<string> shown = new List<string>();
        static List<string> current = new List<string>();
        internal static string clickText;
        internal static int? clickIndex;
        internal static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
        static int buttons, fields;
        static bool clicked;

        internal static void Reset()
        {
            shown = new List<string>(); current = new List<string>();
            clickText = null; clickIndex = null; typed.Clear();
        }

        internal static void Begin()
        {
            current = new List<string>();
            buttons = fields = 0;
            clicked = false;
        }

        internal static void End()
        {
            shown = current;
            clickText = null; clickIndex = null; typed.Clear();
        }

        internal static void Show(string text) => current.Add(text);

        internal static bool Button(string text)
        {
            Show(text);
            int index = buttons++;
            if (clicked || !GUI.enabled) return false;
            clicked = (clickText != null && clickText == text) || clickIndex == index;
            return clicked;
        }

        internal static string Field(string text, int maxLength, char? mask)
        {
            if (typed.TryGetValue(fields++, out var t) && GUI.enabled)
                text = t.Length > maxLength ? t.Substring(0, maxLength) : t;
            Show(mask.HasValue ? new string(mask.Value, text.Length) : text);
            return text;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public class GUISkin
    {
        public GUIStyle GetStyle(string styleName) => new GUIStyle();
    }

    public sealed class GUILayoutOption { }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        /// <summary>While false, buttons and fields take no input.</summary>
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; set; } = new GUISkin();

        public static void Label(Rect position, string text, GUIStyle style) => GuiPass.Show(text);

        /// <summary>
        /// Runs the window function at once and returns clientRect unchanged, whereas Unity's
        /// GUI.Window returns the window's rect, which can differ once the window is dragged.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            func(id);
            return clientRect;
        }
    }

    public class GUILayout
    {
        /// <summary>
        /// Width, Height and the other option makers below ignore their argument and return this
        /// one shared option, so requested sizes have no effect here.
        /// </summary>
        static readonly GUILayoutOption option = new GUILayoutOption();

        public static void Label(string text, params GUILayoutOption[] options) => GuiPass.Show(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GuiPass.Show(text);
        public static bool Button(string text, params GUILayoutOption[] options) => GuiPass.Button(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GuiPass.Button(text);

        /// <summary>
        /// Shows every text but returns selected as given, so no click ever changes a selection
        /// grid; Unity returns the index of the clicked entry.
        /// </summary>
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options)
        {
            foreach (var t in texts) GuiPass.Show(t);
            return selected;
        }

        public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) =>
            GuiPass.Field(text, maxLength, null);

        public static string PasswordField(string password, char maskChar, int maxLength, GUIStyle style, params GUILayoutOption[] options) =>
            GuiPass.Field(password, maxLength, maskChar);

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }
        public static GUILayoutOption Width(float width) => option;
        public static GUILayoutOption Height(float height) => option;
        public static GUILayoutOption MinWidth(float minWidth) => option;
        public static GUILayoutOption MinHeight(float minHeight) => option;
        public static GUILayoutOption ExpandWidth(bool expand) => option;
    }
}

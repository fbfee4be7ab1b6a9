// Stand-in for Unity's immediate-mode GUI: the text drawn in a frame's OnGUI is kept for the host's
// screen description; styles are held but nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle textArea { get; } = new GUIStyle();
    }

    public static class GUI
    {
        internal static readonly List<string> Drawn = new List<string>();

        public static GUISkin skin { get; } = new GUISkin();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Drawn.Add(text);
        }

        public static string TextArea(Rect position, string text)
        {
            Drawn.Add(text);
            return text;
        }

        internal static void BeginFrame()
        {
            Drawn.Clear();
        }
    }
}

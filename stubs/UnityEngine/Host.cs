// Stand-in only: the host's side of the engine (no Unity counterpart). The start program and the
// tests run frames, set the screen, press, move and release the mouse at world points, strike keys,
// and read the screen as text and the lines the stand-ins printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Printed = new List<string>();

        public static bool QuitRequested { get; set; }

        public static bool Echo { get; set; } = true;

        public static void Print(string line)
        {
            lock (Printed) Printed.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        public static void After(Action action)
        {
            Engine.After(action);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void Boot(string scene)
        {
            SceneManager.LoadScene(scene);
            Engine.RunPendingScene();
        }

        public static void Frame()
        {
            if (QuitRequested) return;
            Engine.RunFrame();
            Input.mouseDown = false;
            Input.mouseUp = false;
            Input.keyDown = KeyCode.None;
        }

        public static void Frames(int count)
        {
            for (var i = 0; i < count && !QuitRequested; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds, at most the given count; tells whether it held.</summary>
        public static bool FramesUntil(Func<bool> condition, int count)
        {
            for (var i = 0; i < count && !QuitRequested; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        public static void Press(float x, float y)
        {
            MoveTo(x, y);
            Input.mouseDown = true;
        }

        public static void MoveTo(float x, float y)
        {
            var camera = Camera.main;
            Input.mousePosition = camera == null ? new Vector3(x, y) : camera.WorldToScreenPoint(new Vector3(x, y));
        }

        public static void Release(float x, float y)
        {
            MoveTo(x, y);
            Input.mouseUp = true;
        }

        public static void StrikeKey(KeyCode key)
        {
            Input.keyDown = key;
        }

        public static string ActiveScene
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        public static string Describe()
        {
            var builder = new StringBuilder();
            foreach (var gameObject in GameObject.All.Where(o => o.activeInHierarchy).ToList())
            {
                var position = gameObject.transform.position;
                builder.Append(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:0.00}, {3:0.00})", gameObject.name, gameObject.tag, position.x, position.y));
                var sprite = gameObject.GetComponent<SpriteRenderer>()?.sprite;
                if (sprite != null) builder.Append(" sprite=").Append(sprite.name);
                var text = gameObject.GetComponent<UI.Text>()?.text;
                if (!string.IsNullOrEmpty(text)) builder.Append(" text=\"").Append(text.Replace("\n", "\\n")).Append('"');
                builder.AppendLine();
            }
            foreach (var text in GUI.Drawn) builder.AppendLine("GUI: " + text.TrimEnd().Replace("\n", "\\n"));
            return builder.ToString();
        }

        /// <summary>Destroys every object and clears the frame state, so that a test starts afresh.</summary>
        public static void Reset()
        {
            Engine.Reset();
            GUI.BeginFrame();
            QuitRequested = false;
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = KeyCode.None;
            lock (Printed) Printed.Clear();
        }
    }
}

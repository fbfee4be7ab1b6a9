// Stand-ins for Unity's Time, Random and Input. Time follows the frames the host runs, not the wall
// clock, so runs repeat; Input holds what the host pressed for the current frame only.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
        }

        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        public static float time { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return time; }
        }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            time += deltaTime;
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return min < max ? generator.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // Unity's float Range includes max, while NextDouble here is drawn from below 1.
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        internal static bool mouseDown;

        internal static bool mouseUp;

        internal static KeyCode keyDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }
    }
}

/*
 * Queues tutorial texts first in, first out, in a static list that any method creates on first
 * use. Pop returns the oldest text, or an empty string when the queue is empty.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialTextService
    {
        #region Variable

        private static List<string> texts;

        #endregion
        #region Method

        public static void Queue(string text)
        {
            if (texts == null) { texts = new List<string>(); }

            texts.Add(text);
        }

        public static void Clear()
        {
            if (texts == null) { texts = new List<string>(); }

            // Appends an empty entry rather than removing the queued texts, so HasAny stays true
            // until that entry is popped.
            texts.Add(string.Empty);
        }

        public static bool HasAny()
        {
            if (texts == null) { texts = new List<string>(); }

            return texts.Count > 0;
        }

        public static string Pop()
        {
            if (texts == null) { texts = new List<string>(); }

            if (texts.Count == 0) { return string.Empty; }

            var result = texts[0];

            texts.RemoveAt(0);

            return result;
        }

        #endregion
    }
}

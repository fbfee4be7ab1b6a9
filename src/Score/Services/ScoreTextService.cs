/*
 * Holds a process-wide first-in, first-out queue of score texts. Queue appends, Pop takes from the
 * front, and HasAny reports whether anything is waiting. Each method creates the list lazily, so
 * no setup call is needed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Score.Services
{
    public static class ScoreTextService
    {
        private static List<string> texts;

        public static void Queue(string text)
        {
            if (texts == null)
            {
                texts = new List<string>();
            }

            texts.Add(text);
        }

        public static void Clear()
        {
            if (texts == null)
            {
                texts = new List<string>();
            }

            // This does not empty the list. It appends an empty string, which a consumer pops
            // after any texts queued before it.
            texts.Add(string.Empty);
        }

        public static bool HasAny()
        {
            if (texts == null)
            {
                texts = new List<string>();
            }

            return texts.Count > 0;
        }

        public static string Pop()
        {
            if (texts == null)
            {
                texts = new List<string>();
            }

            if (texts.Count == 0)
            {
                return string.Empty;
            }

            var text = texts[0];
            texts.RemoveAt(0);

            return text;
        }
    }
}

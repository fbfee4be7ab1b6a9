/*
 * Holds a queue of texts in a list that is created the first time any method is called. Queue
 * appends to the end, Pop takes from the front and returns an empty string when nothing is queued.
 * Clear and QueueAndRemove add empty-string entries rather than removing any.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Level.Services
{
    public static class LevelTextMessageService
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

        /// <summary>
        /// Adds the text three times and then one empty string, so four Pops return text, text,
        /// text and "".
        /// </summary>
        public static void QueueAndRemove(string text)
        {
            Queue(text);
            Queue(text);
            Queue(text);
            Queue(string.Empty);
        }

        /// <summary>
        /// Adds an empty entry instead of emptying the list, so HasAny still returns true
        /// afterwards.
        /// </summary>
        public static void Clear()
        {
            if (texts == null)
            {
                texts = new List<string>();
            }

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

            // Removing index 0 gives first-in, first-out order.
            var text = texts[0];
            texts.RemoveAt(0);

            return text;
        }
    }
}

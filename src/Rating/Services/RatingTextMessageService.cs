/*
 * First-in, first-out queue of message strings held in a static list, which
 * RatingTextMessageComponent consumes one message at a time. Each method creates the list on first
 * use. Being static, the list keeps its contents across scene loads.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Rating.Services
{
    public static class RatingTextMessageService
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

            // An empty queue yields an empty string rather than throwing.
            if (texts.Count == 0)
            {
                return string.Empty;
            }

            var result = texts[0];

            texts.RemoveAt(0);

            return result;
        }
    }
}

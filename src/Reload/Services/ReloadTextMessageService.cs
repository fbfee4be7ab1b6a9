/*
 * A first-in, first-out queue of reload messages in a static list that each method creates on
 * first use, so no call meets a null list.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Reload.Services
{
  public static class ReloadTextMessageService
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

      // Clear queues an empty message instead of emptying the list; when that message is
      // displayed, it blanks the text.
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
        // An empty queue yields an empty string rather than an exception.
        return string.Empty;
      }

      var result = texts[0];
      texts.RemoveAt(0);

      return result;
    }
  }
}

/*
 * Keeps an in-memory list of board snapshots stored as strings. Each snapshot is every element's
 * map entry, sorted by X then Y and joined with semicolons. Update appends the current snapshot
 * unless it equals the last one. HasChanged compares the board with the newest entry, and
 * RemoveLast drops that entry.
 */
using Assets.Scripts.Common.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementHistoryService
    {
        private static List<string> history;

        public static void Reset()
        {
            history = new List<string>();
        }

        public static void Update()
        {
            if (history == null)
            {
                history = new List<string>();
            }
            var current = GetHistoryRecord();
            var last = history.LastOrDefault();
            // Repeated calls without a board change add nothing, so each entry differs from the
            // one before it.
            if (last != null && current == last)
            {
                return;
            }
            history.Add(current);
        }

        public static void RemoveLast()
        {
            var last = history.LastOrDefault();
            if (last != null)
            {
                history.RemoveAt(history.Count - 1);
            }
        }

        public static bool HasChanged()
        {
            var current = GetHistoryRecord();
            // Last throws on an empty list, so Update must have run at least once since Reset.
            var previous = history.Last();
            var result = current != previous;
            return result;
        }

        private static string GetHistoryRecord()
        {
            var blocksObjects = LevelElementQueryService.GetAll().ToArray();
            // Sorting makes the string independent of the order in which GetAll returns objects.
            var items = LevelElementMatrixService.ConverToMap(blocksObjects).OrderBy(o => o.X).ThenBy(o => o.Y).ToArray();
            var builder = new StringBuilder();
            foreach (var item in items)
            {
                builder.AppendFormat("{0};", item);
            }
            return builder.ToString();
        }
    }
}

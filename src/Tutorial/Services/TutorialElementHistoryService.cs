/*
 * Records the tutorial board as strings so callers can tell whether it differs from the last
 * recorded state. Update appends the current snapshot, and HasChanged compares a fresh snapshot
 * with the newest entry. HasChanged needs at least one Update since the last Reset, because Last
 * throws on an empty list.
 */
using Assets.Scripts.Common.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public class TutorialElementHistoryService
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

            var historyRecord = GetHistoryRecord();
            history.Add(historyRecord);
        }

        public static bool HasChanged()
        {
            var historyRecord = GetHistoryRecord();
            var lastRecord = history.Last();
            var hasChanged = historyRecord != lastRecord;

            return hasChanged;
        }

        private static string GetHistoryRecord()
        {
            var blockObjects = TutorialElementQueryService.GetAll().ToArray();
            // Sorting by X then Y makes the snapshot independent of the order the tag search
            // returns objects. Each entry is the NumberModel's string form followed by a
            // semicolon.
            var elements = TutorialElementMatrixService.ConverToMap(blockObjects).OrderBy(o => o.X).ThenBy(o => o.Y).ToArray();

            var sb = new StringBuilder();
            foreach (var element in elements)
            {
                sb.AppendFormat("{0};", element);
            }

            return sb.ToString();
        }
    }
}

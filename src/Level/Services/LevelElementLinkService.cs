/*
 * Holds the link flags and keeps LevelElementLinkComponent markers in step with them. Enable runs
 * Update, which scans each row of the element map. Update gives the component to both members of
 * every horizontally adjacent pair that share a number. Disable runs Clear, which calls Unlink on
 * every element that has the component. wasLinkEnabled is only stored and read back; it does not
 * affect the scan.
 */
using System.Linq;
using Assets.Scripts.Level.Components;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementLinkService
    {
        private static bool linkEnabled;
        private static bool wasLinkEnabled;

        public static void Enable()
        {
            linkEnabled = true;
            Update();
        }

        public static void SetWasEnabled(bool value)
        {
            wasLinkEnabled = value;
        }

        public static void Disable()
        {
            linkEnabled = false;
            Clear();
        }

        public static bool IsEnabled()
        {
            return linkEnabled;
        }

        public static bool WasEnabled()
        {
            return wasLinkEnabled;
        }

        public static void Clear()
        {
            var blockObjects = LevelElementQueryService.GetAll().ToArray();
            foreach (var blockObject in blockObjects)
            {
                var link = blockObject.GetComponent<LevelElementLinkComponent>();
                if (link != null)
                {
                    link.Unlink();
                }
            }
        }

        public static void Update()
        {
            if (!linkEnabled)
            {
                return;
            }
            var blockObjects = LevelElementQueryService.GetAll().ToArray();
            // Returning early on an empty board also keeps Max below from throwing on an empty
            // sequence.
            if (blockObjects.Length == 0)
            {
                return;
            }
            var blocks = LevelElementMatrixService.ConverToMap(blockObjects).ToList();
            var rows = blocks.Select(o => o.Y).Distinct();
            // Columns are walked from 0 up to the largest X present. With elements at X 0, 1 and
            // 3, maxX is 3; columns 0 to 3 are checked and the empty column 2 is skipped.
            var maxX = blocks.Select(o => o.X).Distinct().Max();
            foreach (var row in rows)
            {
                for (var j = 0; j <= maxX; j++)
                {
                    var current = blocks.FirstOrDefault(o => o.Y == row && o.X == j);
                    if (current == null)
                    {
                        continue;
                    }
                    var gc = GameObject.Find(current.Id);
                    var cc = gc.GetComponent<LevelElementLinkComponent>();
                    // Only the immediate right neighbour counts. In a row holding 2, 2, empty, 2,
                    // only the first two elements are linked, because the gap breaks the pair.
                    var next = blocks.FirstOrDefault(o => o.Y == row && o.X == j + 1 && o.Number == current.Number);
                    if (next == null)
                    {
                        continue;
                    }
                    var gn = GameObject.Find(next.Id);
                    var cn = gn.GetComponent<LevelElementLinkComponent>();
                    // Components are added only where missing, so repeated Update calls do not
                    // stack duplicates. Existing links are never removed here.
                    if (cc == null)
                    {
                        gc.AddComponent<LevelElementLinkComponent>();
                    }
                    if (cn == null)
                    {
                        gn.AddComponent<LevelElementLinkComponent>();
                    }
                }
            }
        }
    }
}

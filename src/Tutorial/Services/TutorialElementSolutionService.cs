/*
 * Merges tiles that share a cell and checks whether the tutorial is won. Update scans the current
 * map for the first cell holding more than one tile and destroys all of that cell's tiles. It then
 * spawns one tile a number higher there, records that number as the sound and counts the join in
 * TutorialElementStepService. It does at most one merge per call, so further merges need further
 * calls.
 */
using System.Linq;
using Assets.Scripts.Common.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementSolutionService
    {
        public static OperationResult Update()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            foreach(var model in map)
            {
                // Example: two Number00 tiles at (3,3) are both destroyed and one tile of the next
                // number appears at (3,3).
                var sames = map.Where(o=> o.X==model.X && o.Y==model.Y).ToArray();
                var count = sames.Count();
                if(count>1)
                {
                    foreach(var same in sames)
                    {
                        var gameObject = GameObject.Find(same.Id);
                        GameObject.Destroy(gameObject);
                    }
                    var number = (ObjectNumber)((int)model.Number+1);
                    TutorialElementSoundService.SetSound(number);
                    TutorialElementInitializer.InitializeAt(model.X, model.Y, number);
                    TutorialElementStepService.Increment();
                    return OperationResult.Changed;
                }
            }
            return OperationResult.Unchanged;
        }

        public static bool IsCompleted()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            var max = map.Max(o => (int) o.Number);
            var count = map.Length;
            // The tutorial is complete only when a single tile remains and its number value is 8.
            if(max==8 && count==1)
            {
                return true;
            }
            return false;
        }
    }
}

/*
 * Translates scene objects into NumberModel grid entries and searches that grid. ConvertToBlock
 * reads the object's instance id, its map X and Y from LevelElementPositionService, and its number
 * from LevelElementComponent. ConverToMap applies that to a whole sequence. FindNearest converts
 * everything, then returns the closest entry in a given direction from one object.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Level.Components;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementMatrixService
    {
        public static IEnumerable<NumberModel> ConverToMap(IEnumerable<GameObject> blockObjects)
        {
            var results = new List<NumberModel>();
            foreach (var blockObject in blockObjects)
            {
                var block = ConvertToBlock(blockObject);
                results.Add(block);
            }
            return results;
        }

        public static NumberModel ConvertToBlock(GameObject blockObject)
        {
            var positionService = new LevelElementPositionService();
            var elementComponent = blockObject.GetComponent<LevelElementComponent>();
            // An object without LevelElementComponent gets ObjectNumber.Undefined. Unity's bool
            // test on the component also treats a destroyed component as missing.
            var block = new NumberModel
            {
                Id = blockObject.GetInstanceID().ToString(CultureInfo.InvariantCulture),
                X = positionService.GetMapPositionX(blockObject),
                Y = positionService.GetMapPositionY(blockObject),
                Number = elementComponent ? elementComponent.Number : ObjectNumber.Undefined
            };
            return block;
        }

        public static NumberModel FindNearest(IEnumerable<GameObject> blockObjects, GameObject blockObject, ObjectDirection direction)
        {
            // The searched object may appear in blockObjects. Each filter below needs a strictly
            // larger or smaller coordinate, so it never matches itself.
            var map = ConverToMap(blockObjects);
            var block = ConvertToBlock(blockObject);
            switch (direction)
            {
                case ObjectDirection.Down:
                    {
                        // Down means increasing map Y. From (2,1) with entries at (2,3) and (2,4),
                        // the result is (2,3).
                        var result = map.Where(o => o.X == block.X && o.Y > block.Y).OrderBy(o => o.Y).FirstOrDefault();
                        return result;
                    }
                case ObjectDirection.Up:
                    {
                        var result = map.Where(o => o.X == block.X && o.Y < block.Y).OrderByDescending(o => o.Y).FirstOrDefault();
                        return result;
                    }
                case ObjectDirection.Left:
                    {
                        // From (3,0) with entries at X 0 and X 2 in that row, the descending order
                        // picks X 2.
                        var result = map.Where(o => o.X < block.X && o.Y == block.Y).OrderByDescending(o => o.X).FirstOrDefault();
                        return result;
                    }
                case ObjectDirection.Right:
                    {
                        var result = map.Where(o => o.X > block.X && o.Y == block.Y).OrderBy(o => o.X).FirstOrDefault();
                        return result;
                    }
            }
            // Any other direction yields null, as does an empty match in each case above.
            return null;
        }
    }
}

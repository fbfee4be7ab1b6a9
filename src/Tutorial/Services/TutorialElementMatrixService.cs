/*
 * Turns tutorial element GameObjects into NumberModel grid records and finds the closest record in
 * a given direction. ConvertToBlock takes grid X and Y from TutorialElementPositionService and the
 * number from LevelElementComponent. Its Id is the instance ID, which matches the object names set
 * by TutorialElementInitializer.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Level.Components;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementMatrixService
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
            var positionService = new TutorialElementPositionService();
            var elementComponent = blockObject.GetComponent<LevelElementComponent>();
            // Objects without a LevelElementComponent get Undefined, which the movement rules
            // never merge.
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
            var blocks = ConverToMap(blockObjects);
            var block = ConvertToBlock(blockObject);

            // Strict comparisons leave out the block itself even when it is in blockObjects.
            // FirstOrDefault gives null when nothing lies in that direction, and any other
            // direction value also yields null.
            switch (direction)
            {
                case ObjectDirection.Down:
                    // Down means a larger Y. For a block at (1,1) with others at (1,2) and (1,3),
                    // Down returns (1,2) and Up returns null.
                    return blocks.Where(o => (o.X == block.X) && (o.Y > block.Y)).OrderBy(o => o.Y).FirstOrDefault();

                case ObjectDirection.Up:
                    return blocks.Where(o => (o.X == block.X) && (o.Y < block.Y)).OrderByDescending(o => o.Y).FirstOrDefault();

                case ObjectDirection.Left:
                    return blocks.Where(o => (o.X < block.X) && (o.Y == block.Y)).OrderByDescending(o => o.X).FirstOrDefault();

                case ObjectDirection.Right:
                    return blocks.Where(o => (o.X > block.X) && (o.Y == block.Y)).OrderBy(o => o.X).FirstOrDefault();

                default:
                    return null;
            }
        }
    }
}

/*
 * Moves tutorial blocks down their columns, starting at most one neighbour move per call. Update
 * does nothing while any element still carries a PositionComponent. Otherwise it rebuilds the grid
 * and scans columns 0 to 3, each sorted by Y, and the first column that starts a neighbour move
 * ends the scan. DoMove attaches the PositionComponent that makes later calls wait.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementMovementService
    {
        private const int MaxX = 4;
        private const int MaxY = 4;

        public static OperationResult Update()
        {
            var movingObjects = TutorialElementQueryService.GetAllMoving().ToArray();
            if (movingObjects.Any())
            {
                return OperationResult.Unchanged;
            }

            var blockObjects = TutorialElementQueryService.GetAll().ToArray();
            var blocks = TutorialElementMatrixService.ConverToMap(blockObjects).ToArray();

            for (int x = 0; x < MaxX; x++)
            {
                var column = blocks.Where(o => o.X == x).OrderBy(o => o.Y).ToArray();
                var result = UpdateColumn(column);
                if (result == OperationResult.Changed)
                {
                    return OperationResult.Changed;
                }
            }

            return OperationResult.Unchanged;
        }

        public static void DoMove(NumberModel source, NumberModel target, float delay, bool moveOn)
        {
            var positionService = new TutorialElementPositionService();
            // source.Id is the instance ID that TutorialElementInitializer also used as the
            // object's name.
            var blockObject = GameObject.Find(source.Id);
            var shift = positionService.GetBlockShift(source, target, blockObject, moveOn);

            var positionComponent = blockObject.AddComponent<PositionComponent>();
            // With integer arguments Random.Range excludes the upper bound, so the speed is 10 to
            // 14.
            positionComponent.Speed = Random.Range(10, 15);
            positionComponent.Delay = delay;
            positionComponent.MoveStart = blockObject.transform.position;
            positionComponent.MoveEnd = shift;
        }

        private static OperationResult UpdateColumn(NumberModel[] allColumn)
        {
            for (int i = 0; i < allColumn.Length; i++)
            {
                var item = allColumn[i];

                if (i == allColumn.Length - 1)
                {
                    // The block with the largest Y drops to row MaxY - 1 if it is not already
                    // there. The loop then breaks, so this column reports Unchanged and Update
                    // goes on to the later columns.
                    if (item.Y != MaxY - 1)
                    {
                        var bottom = new NumberModel { X = item.X, Y = MaxY - 1 };
                        DoMove(item, bottom, 0f, moveOn: true);
                        break;
                    }
                }

                if (i + 1 == allColumn.Length)
                {
                    break;
                }

                var neighbour = allColumn[i + 1];
                // Adjacent blocks with different or undefined numbers are stable; adjacent equal
                // numbers go on to merge.
                if (item.Y == (neighbour.Y - 1))
                {
                    if (item.Number != neighbour.Number || item.Number == ObjectNumber.Undefined)
                    {
                        continue;
                    }
                }

                // Two records on the same cell are skipped.
                if (item.Y == neighbour.Y)
                {
                    continue;
                }

                // Reaching here means a gap lies between the pair, or they touch and share a
                // defined number. Blocks with different numbers at Y 0 and Y 2 move with moveOn
                // false; equal numbers move with moveOn true.
                var moveOn = (item.Number == neighbour.Number) && (item.Number != ObjectNumber.Undefined);
                DoMove(item, neighbour, 0f, moveOn);

                return OperationResult.Changed;
            }

            return OperationResult.Unchanged;
        }
    }
}

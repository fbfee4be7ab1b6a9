/*
 * Moves level elements down their columns one step at a time and starts merges. Update does
 * nothing while any element still has a PositionComponent, and DoMove adds one, so a move must end
 * before the next one is planned. Otherwise Update maps the scene elements to grid models and
 * scans the columns from left to right. UpdateColumn starts at most one move, so each call to
 * Update changes at most one element.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using UnityEngine;
using OperationResult = Assets.Scripts.Common.Enumerations.OperationResult;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementMovementService
    {
        private const int MaxX = LevelConstants.MaxX;
        private const int MaxY = LevelConstants.MaxY;

        public static OperationResult Update()
        {
            var movings = LevelElementQueryService.GetAllMoving().ToArray();
            if (movings.Any())
            {
                return OperationResult.Unchanged;
            }

            var objects = LevelElementQueryService.GetAll().ToArray();
            var models = LevelElementMatrixService.ConverToMap(objects).ToArray();

            for (var x = 0; x < LevelConstants.MaxX; x++)
            {
                var allColumn = models.Where(o => o.X == x).OrderBy(o => o.Y).ToArray();

                var updateResult = UpdateColumn(allColumn);
                if (updateResult == OperationResult.Changed)
                {
                    return OperationResult.Changed;
                }
            }

            return OperationResult.Unchanged;
        }

        /// <summary>
        /// Expects a scene object named source.Id. The target cell and moveOn go to GetBlockShift,
        /// and its result becomes the end point of the PositionComponent added here.
        /// </summary>
        public static void DoMove(NumberModel source, NumberModel target, float delay, bool moveOn)
        {
            var movementService = new LevelElementPositionService();
            
            var fromGameObject = GameObject.Find(source.Id);
            var shift = movementService.GetBlockShift(source, target, fromGameObject, moveOn);

            var positionComponent = fromGameObject.AddComponent<PositionComponent>();
            // The integer overload excludes the upper bound, so the speed is 10 to 14.
            positionComponent.Speed = Random.Range(10, 15);
            positionComponent.Delay = delay;
            positionComponent.MoveStart = fromGameObject.transform.position;
            positionComponent.MoveEnd = shift;
        }

        private static OperationResult UpdateColumn(NumberModel[] allColumn)
        {
            // Rows are sorted by ascending Y, so the scan runs toward row MaxY - 1, where the last
            // element of the column settles.
            for (var rowIndex = 0; rowIndex < allColumn.Length; rowIndex++)
            {
                var current = allColumn[rowIndex];

                // For example, a lone element at Y 4 is sent to row MaxY - 1 with moveOn true.
                if (rowIndex == allColumn.Length - 1 && current.Y != MaxY - 1)
                {
                    var target = new NumberModel { X = current.X, Y = MaxY - 1 };
                    DoMove(current, target, 0f, true);
                    break;
                }

                if (rowIndex + 1 == allColumn.Length)
                {
                    break;
                }

                var next = allColumn[rowIndex + 1];
                // Adjacent rows with different or undefined numbers are already packed and cannot
                // merge, so nothing moves here.
                if ((current.Y == next.Y - 1) && (current.Number != next.Number || current.Number == ObjectNumber.Undefined))
                {
                    continue;
                }

                // Two models on the same row are passed over without a move.
                if (current.Y == next.Y)
                {
                    continue;
                }

                // A gap, or an adjacent pair with equal defined numbers, moves current toward
                // next. For example, two 3s one row apart give moveOn true, while a 2 two rows
                // above a 5 gives false.
                var moveOn = current.Number == next.Number && current.Number != ObjectNumber.Undefined;
                DoMove(current, next, 0f, moveOn);

                return OperationResult.Changed;
            }

            return OperationResult.Unchanged;
        }
    }
}

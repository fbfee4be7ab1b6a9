/*
 * Lets the player drag one tutorial element with the mouse or a touch. A press picks the first
 * element within reach, each frame while the button is held the element moves a capped step toward
 * the pointer, and release snaps it onto a grid slot. Update must be called every frame and runs
 * start, continue and end in that order, so a picked element already moves on the frame it was
 * pressed. All state is static and shared, and target doubles as the drag flag that IsDrag
 * reports. Movement stays within the placeholder grid and is blocked by other elements unless the
 * blocker may merge with the dragged one.
 */
using System;
using System.Linq;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Level.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementTouchService
    {
        #region Constant

        /// <summary>
        /// Pick radius in world units: an element counts as touched when its centre is less than
        /// 0.6 from the press point.
        /// </summary>
        private const float TouchDistance = 0.6f;

        /// <summary>
        /// Slack allowed past the outermost placeholder centres before a move is refused.
        /// </summary>
        private const float TouchTolerance = 0.3f;

        /// <summary>
        /// Reach around another element: inside it on both axes, that element counts as in the way.
        /// </summary>
        private const float DistanceTolerance = 0.75f;

        /// <summary>
        /// Follow speed: the per-frame step is the remaining gap times this value times
        /// Time.deltaTime.
        /// </summary>
        private const float DistanceStep = 12.0f;

        /// <summary>
        /// Upper bound on a single frame's step on each axis.
        /// </summary>
        private const float MaxDistanceStep = 0.2f;

        /// <summary>
        /// Gaps shorter than this are ignored, so the element stops once it is this close to the
        /// pointer.
        /// </summary>
        private const float DistanceStepTolerance = 0.05f;

	    #endregion
	    #region Variable

        /// <summary>
        /// Current pointer position in world space with z cleared, refreshed every frame during a
        /// drag.
        /// </summary>
        private static Vector3 touchContinue;

        /// <summary>
        /// World point of the press that started the drag.
        /// </summary>
        private static Vector3 touchStart;

        /// <summary>
        /// Element being dragged. Null means no drag is active, and HandleTouchEnd clears it after
        /// snapping.
        /// </summary>
        private static GameObject target;

        /// <summary>
        /// Map model of the target taken at pickup. AllowMoveX and AllowMoveY compare against this
        /// pickup cell, not the element's current position.
        /// </summary>
        private static NumberModel targetModel;

        /// <summary>
        /// Captured on every press. Element positions are read live during the drag, but the set
        /// itself is only refreshed on the next press.
        /// </summary>
        private static GameObject[] elementObjects;

        private static GameObject[] placeholderObjects;

        private static NumberModel[] placeholders;

        /// <summary>
        /// World bounds of the placeholder grid, set by SetBounds from the centres of the outermost
        /// placeholders.
        /// </summary>
        private static float minX;

        private static float maxX;

        private static float minY;

        private static float maxY;
	
	    #endregion
	    #region Method

        public static void Update()
        {
            HandleTouchStart();
            HandleTouchContinue();
            HandleTouchEnd();
        }

        public static bool IsDrag()
        {
            var result = target != null;

            return result;
        }

        private static void HandleTouchStart()
        {
            // Only a fresh press of the primary button starts a drag, and only when no drag is
            // already active.
            if (!Input.GetMouseButtonDown(0)) { return; }

            if (target != null) { return; }

            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Zeroes the depth so distances are measured in the 2D plane only.
            touchStart.z = 0.0f;

            SelectTarget();
        }

        private static void HandleTouchContinue()
        {
            if (target == null) { return; }

            touchContinue = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchContinue.z = 0.0f;

            UpdateTarget();
        }

        private static void HandleTouchEnd()
        {
            // A release does nothing unless an element was picked.
            if (!Input.GetMouseButtonUp(0)) { return; }

            if (target == null) { return; }

            // FinalizeTarget still reads target, so target must be cleared afterwards; IsDrag
            // reports false only from then on.
            FinalizeTarget();

            target = null;
        }

        private static void SelectTarget()
        {
            // Re-queries on every press, so elements created or removed since the last drag are
            // seen.
            elementObjects = TutorialElementQueryService.GetAll().ToArray();
            placeholderObjects = TutorialElementQueryService.GetAllPlaceholders().ToArray();

            foreach (var element in elementObjects)
            {
                var elementPosition = element.transform.position;

                var distance = (touchStart - elementPosition).magnitude;
                // The first element in query order within TouchDistance wins, not the closest one.
                // If none is close enough, target stays null and no drag starts.
                if (distance >= TouchDistance) { continue; }

                target = element;

                // The Drag state on the element is what the scene state loop checks for when it
                // enters and stays in its drag state.
                target.GetComponent<LevelElementComponent>().State = LevelElementState.Drag;

                targetModel = TutorialElementMatrixService.ConvertToBlock(target);

                SetBounds();

                break;
            }
        }

        private static void UpdateTarget()
        {
            // Vector from the pointer to the element; subtracting a step in this direction moves
            // the element toward the pointer.
            var distanceVector = target.transform.position - touchContinue;
            var distance = distanceVector.magnitude;

            if (distance < DistanceStepTolerance) { return; }

            // Example: at 60 fps (deltaTime of about 0.0167), a gap of 1 unit gives 1 * 12 *
            // 0.0167 = 0.2, which is exactly the cap. A 0.5 gap gives 0.1, so the element eases in
            // as it nears the pointer.
            var stepX = distanceVector.x * DistanceStep * Time.deltaTime;
            if (Math.Abs(stepX) > Math.Abs(MaxDistanceStep)) { stepX = MaxDistanceStep * Math.Sign(stepX); }

            var distanceX = target.transform.position.x - touchContinue.x;
            // Shrinks the step so it does not pass the pointer, in either direction.
            if (Math.Abs(distanceX) < Math.Abs(stepX)) { stepX = distanceX; }

            // Each axis is tested and applied on its own, so the element can still slide along one
            // axis while blocked on the other. The Y step below uses the position after the X
            // move.
            if (AllowMoveX(target.transform.position.x - stepX, target.transform.position.y))
            {
                target.transform.position = new Vector3(target.transform.position.x - stepX, target.transform.position.y, 0.0f);
            }

            var stepY = distanceVector.y * DistanceStep * Time.deltaTime;
            if (Math.Abs(stepY) > Math.Abs(MaxDistanceStep)) { stepY = MaxDistanceStep * Math.Sign(stepY); }

            var distanceY = target.transform.position.y - touchContinue.y;
            if (Math.Abs(distanceY) < Math.Abs(stepY)) { stepY = distanceY; }

            if (AllowMoveY(target.transform.position.x, target.transform.position.y - stepY))
            {
                target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y - stepY, 0.0f);
            }
        }

        private static void FinalizeTarget()
        {
            // Converts the world position to a map cell and back to that cell's world position,
            // which snaps the element onto the grid.
            var positionService = new TutorialElementPositionService();

            var newPosition = new PositionModel
            {
                X = positionService.GetMapPositionX(target),
                Y = positionService.GetMapPositionY(target)
            };

            var position = positionService.GetBlockPosition(newPosition, target);

            target.transform.position = position;

            // Setting the element back to Idle lets the scene loop's drag check see that the drag
            // has ended.
            target.GetComponent<LevelElementComponent>().State = LevelElementState.Idle;
        }

        private static void SetBounds()
        {
            // Converts the placeholders captured at press time into map models. Each Id must match
            // a GameObject name, because GameObject.Find looks the objects up by those Ids below.
            placeholders = TutorialElementMatrixService.ConverToMap(placeholderObjects).ToArray();

            // The smallest and largest map X give minX and maxX. For Y, the largest map Y supplies
            // minY and the smallest supplies maxY.
            var firstX = placeholders.OrderBy(o => o.X).First();
            var lastX = placeholders.OrderBy(o => o.X).Last();
            var lowestY = placeholders.OrderBy(o => o.Y).Last();
            var highestY = placeholders.OrderBy(o => o.Y).First();

            var objectFirstX = GameObject.Find(firstX.Id);
            var objectLastX = GameObject.Find(lastX.Id);
            var objectLowestY = GameObject.Find(lowestY.Id);
            var objectHighestY = GameObject.Find(highestY.Id);

            minX = objectFirstX.transform.position.x;
            maxX = objectLastX.transform.position.x;

            minY = objectLowestY.transform.position.y;
            maxY = objectHighestY.transform.position.y;
        }

        private static bool AllowMoveX(float x, float y)
        {
            // Refuses any position more than TouchTolerance outside the grid.
            if (x < minX - TouchTolerance) { return false; }

            if (x > maxX + TouchTolerance) { return false; }

            foreach (var element in elementObjects)
            {
                if (element == target) { continue; }

                // Only elements in the same row band, vertically within DistanceTolerance of the
                // proposed spot, can block a horizontal move.
                if (Math.Abs(element.transform.position.y - y) > DistanceTolerance) { continue; }

                // The first close element decides the result. It lets the move through only if its
                // map cell is one column from the target's pickup cell, in the same row, with an
                // equal Number; otherwise the move is refused.
                if (Math.Abs(element.transform.position.x - x) < DistanceTolerance)
                {
                    var elementModel = TutorialElementMatrixService.ConvertToBlock(element);

                    if (Math.Abs(elementModel.X - targetModel.X) == 1 &&
                        Math.Abs(elementModel.Y - targetModel.Y) == 0 &&
                        elementModel.Number == targetModel.Number)
                    {
                        return true;
                    }

                    return false;
                }
            }

            // Inside the bounds and nothing close enough: the move is allowed.
            return true;
        }

        private static bool AllowMoveY(float x, float y)
        {
            if (y < minY - TouchTolerance) { return false; }

            if (y > maxY + TouchTolerance) { return false; }

            foreach (var element in elementObjects)
            {
                if (element == target) { continue; }

                // Same structure as AllowMoveX with the band and closeness axes swapped; the
                // neighbour test is the same one AllowMoveX uses.
                if (Math.Abs(element.transform.position.x - x) > DistanceTolerance) { continue; }

                if (Math.Abs(element.transform.position.y - y) < DistanceTolerance)
                {
                    var elementModel = TutorialElementMatrixService.ConvertToBlock(element);

                    if (Math.Abs(elementModel.X - targetModel.X) == 1 &&
                        Math.Abs(elementModel.Y - targetModel.Y) == 0 &&
                        elementModel.Number == targetModel.Number)
                    {
                        return true;
                    }

                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}

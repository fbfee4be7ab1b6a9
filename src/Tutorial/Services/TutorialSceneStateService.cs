/*
 * Runs the tutorial scene as a state machine: the caller keeps the current TutorialSceneState and
 * passes it to Update, which runs that state's step and returns the next state. The flow is setup,
 * a wait until seeding work settles, an idle step waiting for a drag, then drag, move and resolve
 * steps that repeat until nothing changes. A seeding pop step follows, then the loop either
 * returns to idle or, once the solution is complete, removes all elements and loads the level
 * scene. Steps that wait return the state they were given until their condition holds, and
 * InitializeState yields Undefined, so the first Update performs setup.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Level.Enumerations;
using Assets.Scripts.Level.Services;
using Assets.Scripts.Tutorial.Enumerations;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialSceneStateService
    {
        #region Variable

        /// <summary>
        /// Only InitializeState writes this field; Update never reads it.
        /// </summary>
        private static TutorialSceneState previousState;

        #endregion
        #region Method

        public static TutorialSceneState InitializeState()
        {
            previousState = TutorialSceneState.Undefined;

            return previousState;
        }

        public static TutorialSceneState Update(TutorialSceneState state)
        {
            // Any state without a case below is returned unchanged.
            var next = state;

            switch (state)
            {
                case TutorialSceneState.Undefined: next = ProcessUndefined(); break;
                case TutorialSceneState.Initialize: next = ProcessInitialize(); break;
                case TutorialSceneState.InitializeEnd: next = ProcessInitializeEnd(state); break;
                case TutorialSceneState.PreIdle: next = ProcessPreIdle(); break;
                case TutorialSceneState.Idle: next = ProcessIdle(state); break;
                case TutorialSceneState.Drag: next = ProcessDrag(state); break;
                case TutorialSceneState.DragEnd: next = ProcessDragEnd(); break;
                case TutorialSceneState.Move: next = ProcessMove(state); break;
                case TutorialSceneState.MoveEnd: next = ProcessMoveEnd(); break;
                case TutorialSceneState.Pop: next = ProcessPop(); break;
                case TutorialSceneState.PopEnd: next = ProcessPopEnd(state); break;
                case TutorialSceneState.Finalize: next = ProcessFinalize(); break;
                case TutorialSceneState.FinalizeEnd: next = ProcessFinalizeEnd(state); break;
            }

            Log(state, next);

            return next;
        }

        private static TutorialSceneState ProcessUndefined()
        {
            // Runs once. Placeholders are created before Initialize seeds any elements. The two
            // intro texts come out of the first-in, first-out queue in order, A before B.
            TutorialElementInitializer.InitializePlaceholders();
            FpsService.SetMaximum();

            TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.00.A"));
            TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.00.B"));

            return TutorialSceneState.Initialize;
        }

        private static TutorialSceneState ProcessInitialize()
        {
            // Seeds the starting elements and turns on element mode in the same tick, then hands
            // over to a waiting state.
            TutorialElementSeedService.SeedInitial();
            LevelElementModeService.Enable();

            return TutorialSceneState.InitializeEnd;
        }

        private static TutorialSceneState ProcessInitializeEnd(TutorialSceneState current)
        {
            var isPopEmpty = TutorialElementQueryService.GetAll<PopComponent>().Any() == false;
            var isMoveEmpty = TutorialElementQueryService.GetAll<PositionComponent>().Any() == false;

            // Stays in InitializeEnd while any element still carries a PopComponent or
            // PositionComponent.
            return isPopEmpty && isMoveEmpty ? TutorialSceneState.PreIdle : current;
        }

        private static TutorialSceneState ProcessPreIdle()
        {
            // Reached after setup and after every pop round that does not finish the tutorial, so
            // these three calls run before each new idle period.
            TutorialElementSeedService.NormaliseAll();
            TutorialElementHistoryService.Update();
            TutorialElementStepService.Clear();

            return TutorialSceneState.Idle;
        }

        private static TutorialSceneState ProcessIdle(TutorialSceneState current)
        {
            // Touch handling runs only in Idle and Drag, so presses during move or pop steps are
            // not seen.
            TutorialElementTouchService.Update();
            var isTouchDrag = TutorialElementTouchService.IsDrag();
            if (isTouchDrag == false) { return current; }

            var elements = TutorialElementQueryService.GetAll<LevelElementComponent>();
            var isElementDrag = elements.Any(o => o.State == LevelElementState.Drag);
            // Leaving Idle needs both a touch target and an element in the Drag state. The frame
            // rate is set to maximum again before entering Drag.
            if (isElementDrag)
            {
                FpsService.SetMaximum();

                return TutorialSceneState.Drag;
            }

            return current;
        }

        private static TutorialSceneState ProcessDrag(TutorialSceneState current)
        {
            TutorialElementTouchService.Update();

            var elements = TutorialElementQueryService.GetAll<LevelElementComponent>();
            var isDrag = elements.Any(o => o.State == LevelElementState.Drag);

            // The release is detected once FinalizeTarget sets the element back to Idle, and
            // DragEnd follows.
            return isDrag == false ? TutorialSceneState.DragEnd : current;
        }

        private static TutorialSceneState ProcessDragEnd()
        {
            // The result is not used here; Move then waits for any PositionComponent this call
            // left behind.
            TutorialElementMovementService.Update();

            return TutorialSceneState.Move;
        }

        private static TutorialSceneState ProcessMove(TutorialSceneState current)
        {
            var result = TutorialElementQueryService.GetAll<PositionComponent>();

            return result.Any() == false ? TutorialSceneState.MoveEnd : current;
        }

        private static TutorialSceneState ProcessMoveEnd()
        {
            // Solutions are checked before movement, and a change from either one sends the loop
            // back through Move. Chains therefore keep resolving until a full pass changes nothing
            // and no element is moving.
            var result = TutorialElementSolutionService.Update();
            if (result == OperationResult.Changed) { return TutorialSceneState.Move; }

            result = TutorialElementMovementService.Update();
            if (result == OperationResult.Changed) { return TutorialSceneState.Move; }

            var moveResult = TutorialElementQueryService.GetAll<PositionComponent>();
            var isMoving = moveResult.Any();

            return isMoving ? TutorialSceneState.Move : TutorialSceneState.Pop;
        }

        private static TutorialSceneState ProcessPop()
        {
            // Seeds again after each settled move; PopEnd then waits for the new elements.
            TutorialElementSeedService.SeedStep();

            return TutorialSceneState.PopEnd;
        }

        private static TutorialSceneState ProcessPopEnd(TutorialSceneState current)
        {
            var popResult = TutorialElementQueryService.GetAll<PopComponent>();
            var moveResult = TutorialElementQueryService.GetAll<PositionComponent>();

            // Waits while any pop or position component remains.
            if (popResult.Any() || moveResult.Any())
            {
                return current;
            }

            var isComplete = TutorialElementSolutionService.IsCompleted();

            // Complete leads to Finalize; otherwise PreIdle prepares the next move.
            return isComplete ? TutorialSceneState.Finalize : TutorialSceneState.PreIdle;
        }

        private static TutorialSceneState ProcessFinalize()
        {
            // Removes every element; FinalizeEnd then waits for them to disappear.
            TutorialElementSeedService.UnseedAll();

            return TutorialSceneState.FinalizeEnd;
        }

        private static TutorialSceneState ProcessFinalizeEnd(TutorialSceneState current)
        {
            // Waits through the level query service, not the tutorial one, until no
            // DisappearComponent remains.
            var result = LevelElementQueryService.GetAll<Common.Components.DisappearComponent>();
            if (result.Any())
            {
                return current;
            }

            // Marks the tutorial done, starts the player on Easy (stored as 2) and clears game
            // data before the level scene is loaded.
            PlayerDataService.IsTutorialCompleted = true;
            PlayerDataService.Difficulty = (int)GameDifficulty.Easy;
            GameDataService.ClearAll();

            SceneManager.LoadScene("LevelScene");

            // Stays in FinalizeEnd after requesting the scene load.
            return current;
        }

        private static void Log(TutorialSceneState before, TutorialSceneState after)
        {
            if (before == after) { return; }
        }

        #endregion
    }
}

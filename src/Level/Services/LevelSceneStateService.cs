/*
 * Advances the level scene one step per call: Update takes the current state, runs that state's
 * work and returns the next state, which the caller must pass back on the following frame. The
 * init, hint-advert, undo and undo-advert states are handed to the processor classes, while play
 * runs PreIdle, Idle, Drag, DragEnd, Move, MoveEnd, Pop and PopEnd, then returns to PreIdle or
 * goes through Failed, Finalize and FinalizeEnd. Waiting states return the state they were given
 * until no element carries a Pop, Position or Disappear component. The class has no fields, so the
 * caller's state value and the static services hold everything.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Level.Enumerations;
using Assets.Scripts.Level.Services.StateProcessors;

namespace Assets.Scripts.Level.Services
{
    public static class LevelSceneStateService
    {
        /// <summary>
        /// A new scene starts at Undefined, so the first Update runs
        /// LevelInitProcessor.ProcessUndefined.
        /// </summary>
        public static LevelSceneState InitializeState()
        {
            return LevelSceneState.Undefined;
        }

        /// <summary>
        /// Each case runs once per call, so a chain such as Pop to PopEnd to PreIdle takes at least
        /// three frames.
        /// </summary>
        public static LevelSceneState Update(LevelSceneState state)
        {
            // Starting from the input means any state value with no case below comes back
            // unchanged.
            var result = state;

            switch (state)
            {
                case LevelSceneState.Undefined:
                    result = LevelInitProcessor.ProcessUndefined(state);
                    break;
                case LevelSceneState.Initialize:
                    result = LevelInitProcessor.ProcessInitialize(state);
                    break;
                case LevelSceneState.InitializeEnd:
                    result = LevelInitProcessor.ProcessInitializeEnd(state);
                    break;
                case LevelSceneState.PreIdle:
                    // Runs once after each settled turn, undo or advert, then hands over to Idle,
                    // which can run for many frames.
                    result = ProcessPreIdle();
                    break;
                case LevelSceneState.Idle:
                    result = ProcessIdle(state);
                    break;
                case LevelSceneState.Drag:
                    result = ProcessDrag(state);
                    break;
                case LevelSceneState.DragEnd:
                    result = ProcessDragEnd();
                    break;
                case LevelSceneState.Move:
                    result = ProcessMove(state);
                    break;
                case LevelSceneState.MoveEnd:
                    result = ProcessMoveEnd();
                    break;
                case LevelSceneState.Pop:
                    result = ProcessPop();
                    break;
                case LevelSceneState.PopEnd:
                    result = ProcessPopEnd(state);
                    break;
                case LevelSceneState.Failed:
                    result = ProcessFailed();
                    break;
                case LevelSceneState.Finalize:
                    result = ProcessFinalize();
                    break;
                case LevelSceneState.FinalizeEnd:
                    result = ProcessFinalizeEnd(state);
                    break;
                case LevelSceneState.ActionStart:
                    result = ProcessActionStart(state);
                    break;
                case LevelSceneState.HintAdvertBegin:
                    result = LevelHintAdProcessor.ProcessHintAdBegin(state);
                    break;
                case LevelSceneState.HintAdvertEnd:
                    result = LevelHintAdProcessor.ProcessHintAdEnd(state);
                    break;
                case LevelSceneState.UndoBegin:
                    result = LevelUndoProcessor.ProcessUndoBegin(state);
                    break;
                case LevelSceneState.UndoEnd:
                    result = LevelUndoProcessor.ProcessUndoEnd(state);
                    break;
                case LevelSceneState.UndoAdvertBegin:
                    result = LevelUndoAdProcessor.ProcessUndoAdvertBegin(state);
                    break;
                case LevelSceneState.UndoAdvertEnd:
                    result = LevelUndoAdProcessor.ProcessUndoAdvertEnd(state);
                    break;
            }

            Log(state, result);
            return result;
        }

        /// <summary>
        /// The order matters: seeds are normalised before history and data are updated, and links
        /// are rebuilt after the step list is cleared. The undo button and a low frame rate are set
        /// for the idle board.
        /// </summary>
        private static LevelSceneState ProcessPreIdle()
        {
            LevelElementSeedService.NormaliseAll();
            LevelElementHistoryService.Update();
            LevelElementDataService.Update();
            LevelElementStepService.Clear();
            LevelElementLinkService.Update();
            LevelButtonInitializerService.ToggleUndo();
            FpsService.SetMinimum();

            return LevelSceneState.Idle;
        }

        /// <summary>
        /// Stays in Idle until an action is pending or a touch has put at least one element into
        /// the Drag state.
        /// </summary>
        private static LevelSceneState ProcessIdle(LevelSceneState current)
        {
            // A pending action is checked before touches, so on a frame with both, the action wins
            // and touches are not processed.
            var action = LevelSceneActionService.GetAction();

            if (action != LevelSceneAction.Undefined)
            {
                return LevelSceneState.ActionStart;
            }

            LevelElementTouchService.Update();

            // IsDrag alone is not enough: an element must also be in Drag state, or the scene
            // stays in Idle.
            if (!LevelElementTouchService.IsDrag())
            {
                return current;
            }

            var any = LevelElementQueryService.GetAll<LevelElementComponent>().Any(o => o.State == LevelElementState.Drag);

            if (any)
            {
                // The frame rate is raised only while dragging and is lowered again in
                // ProcessPreIdle.
                FpsService.SetMaximum();
                return LevelSceneState.Drag;
            }

            return current;
        }

        /// <summary>
        /// Links are cleared and touches are processed on every drag frame. The scene leaves Drag
        /// once no element is left in Drag state.
        /// </summary>
        private static LevelSceneState ProcessDrag(LevelSceneState current)
        {
            LevelElementLinkService.Clear();
            LevelElementTouchService.Update();

            var any = LevelElementQueryService.GetAll<LevelElementComponent>().Any(o => o.State == LevelElementState.Drag);

            return any
                ? current
                : LevelSceneState.DragEnd;
        }

        /// <summary>
        /// Starts element movement once, then Move waits for it to finish.
        /// </summary>
        private static LevelSceneState ProcessDragEnd()
        {
            LevelElementMovementService.Update();
            return LevelSceneState.Move;
        }

        /// <summary>
        /// Elements that are still moving carry a PositionComponent, so Move lasts until none is
        /// left.
        /// </summary>
        private static LevelSceneState ProcessMove(LevelSceneState current)
        {
            var any = LevelElementQueryService.GetAll<PositionComponent>().Any();

            return any
                ? current
                : LevelSceneState.MoveEnd;
        }

        /// <summary>
        /// Settles the board in rounds: solutions are resolved first, then movement. Either one
        /// reporting Changed sends the scene back to Move so the new motion plays out before the
        /// next check. Pop is reached only when neither changed anything and nothing is still
        /// moving.
        /// </summary>
        private static LevelSceneState ProcessMoveEnd()
        {
            var result = LevelElementSolutionService.Update();

            if (result == OperationResult.Changed)
            {
                return LevelSceneState.Move;
            }

            result = LevelElementMovementService.Update();

            if (result == OperationResult.Changed)
            {
                return LevelSceneState.Move;
            }

            // Nothing changed this round, but an element may still be moving, so the scene waits
            // in Move again.
            var any = LevelElementQueryService.GetAll<PositionComponent>().Any();

            return any
                ? LevelSceneState.Move
                : LevelSceneState.Pop;
        }

        /// <summary>
        /// Runs once per completed turn: it adds one move and seeds the next step, then PopEnd
        /// waits for the animations.
        /// </summary>
        private static LevelSceneState ProcessPop()
        {
            LevelElementMovesService.IncrementMoves();
            LevelElementSeedService.SeedStep();
            return LevelSceneState.PopEnd;
        }

        /// <summary>
        /// Waits until no element is popping or moving, then asks the solution service whether the
        /// board has failed.
        /// </summary>
        private static LevelSceneState ProcessPopEnd(LevelSceneState current)
        {
            var hasPop = LevelElementQueryService.GetAll<PopComponent>().Any();
            var hasPos = LevelElementQueryService.GetAll<PositionComponent>().Any();

            if (hasPop || hasPos)
            {
                return current;
            }

            var failed = LevelElementSolutionService.IsFailed();

            return failed
                ? LevelSceneState.Failed
                : LevelSceneState.PreIdle;
        }

        /// <summary>
        /// Updates the data one last time before tearing down in Finalize.
        /// </summary>
        private static LevelSceneState ProcessFailed()
        {
            LevelElementDataService.Update();
            return LevelSceneState.Finalize;
        }

        /// <summary>
        /// Clears the saved game data and unseeds every element. The stage end is processed once
        /// before FinalizeEnd starts waiting.
        /// </summary>
        private static LevelSceneState ProcessFinalize()
        {
            GameDataService.ClearAll();
            LevelElementSeedService.UnseedAll();
            LevelSceneStageService.ProcessEnd();
            return LevelSceneState.FinalizeEnd;
        }

        /// <summary>
        /// Waits for every disappear animation to finish, then disables links and loads the score
        /// scene.
        /// </summary>
        private static LevelSceneState ProcessFinalizeEnd(LevelSceneState current)
        {
            var any = LevelElementQueryService.GetAll<DisappearComponent>().Any();

            // These resets run on every call, including the frames that are still waiting on a
            // DisappearComponent.
            LevelElementScoreService.Reset();
            LevelElementMovesService.Reset();

            if (any)
            {
                return current;
            }

            LevelElementLinkService.Disable();

            // Loads the scene by name, so the scene must be present under that name in the build
            // settings.
            UnityEngine.SceneManagement.SceneManager.LoadScene("ScoreScene");

            return current;
        }

        /// <summary>
        /// Whatever the action execution service returns becomes the next state, including
        /// ActionStart itself if it keeps it.
        /// </summary>
        private static LevelSceneState ProcessActionStart(LevelSceneState current)
        {
            var result = LevelSceneActionExecutionService.Update(current);
            return result;
        }

        private static void Log(LevelSceneState before, LevelSceneState after)
        {
            if (before != after)
            {
                if (before == LevelSceneState.Undefined ||
                    before == LevelSceneState.Initialize ||
                    before == LevelSceneState.InitializeEnd ||
                    before == LevelSceneState.Drag ||
                    before == LevelSceneState.DragEnd ||
                    before == LevelSceneState.Move ||
                    before == LevelSceneState.MoveEnd ||
                    before == LevelSceneState.Pop ||
                    before == LevelSceneState.PopEnd ||
                    before == LevelSceneState.ActionStart)
                {
                    return;
                }
            }
        }
    }
}

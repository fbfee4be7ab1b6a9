/*
 * Runs the three startup states of the level scene. Undefined builds the placeholders, buttons and
 * interface. Initialize resets the score, history, counter, moves and undo budget, then either
 * starts a new game or restores the saved one. InitializeEnd waits until no element is appearing
 * or moving, then moves on to PreIdle.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services.StateProcessors
{
    public static class LevelInitProcessor
    {
        public static LevelSceneState ProcessUndefined(LevelSceneState current)
        {
            LevelElementInitializer.InitializePlaceholders();
            LevelButtonInitializerService.Initialize();
            LevelInterfaceInitializerService.Initialize();
            return LevelSceneState.Initialize;
        }

        public static LevelSceneState ProcessInitialize(LevelSceneState current)
        {
            LevelElementScoreService.Reset();
            LevelElementHistoryService.Reset();
            LevelSceneCounterService.Reset();
            LevelElementMovesService.Reset();
            LevelUndoService.Reset();

            // With no last move stored, LevelUndoService.IsUndoAllowed returns false, so undo
            // stays off until a new move is recorded.
            GameDataService.ClearLastMove();

            var data = GameDataService.GetCurrent();

            // A null current model means there is no saved game, so a fresh board is seeded and a
            // new session and stage are started.
            if (data == null)
            {
                LevelElementSeedService.SeedInitial();
                LevelElementLinkService.SetWasEnabled(false);
                LevelElementModeService.Enable();
                LevelElementSessionService.Initialize();
                LevelSceneStageService.ProcessBegin();
                GameSessionService.SetGameSessionIndex();
            }
            else
            {
                // A saved game is restored by loading its model and seeding its elements, then the
                // stage is continued rather than begun.
                LevelElementDataService.SetCurrentModel(data, true);
                LevelElementSeedService.Seed(data.Elements);
                LevelSceneStageService.ProcessContinue();
            }

            // These button setups run for both new and restored games.
            LevelButtonInitializerService.InitializeLink();
            LevelButtonInitializerService.InitializeBinary();

            return LevelSceneState.InitializeEnd;
        }

        public static LevelSceneState ProcessInitializeEnd(LevelSceneState current)
        {
            var appeared = LevelElementQueryService.GetAll<PopComponent>().Any();
            var moving = LevelElementQueryService.GetAll<PositionComponent>().Any();

            return appeared || moving
                ? current
                : LevelSceneState.PreIdle;
        }
    }
}

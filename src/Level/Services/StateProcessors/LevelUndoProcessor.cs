/*
 * Carries out one undo over two states. Begin checks that undo is allowed, seeds the difference
 * between the current board and the last move, spends one undo and loads the restored model. End
 * waits until no element is popping or disappearing, then updates the undo button and returns
 * PreIdle.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services.StateProcessors
{
    public static class LevelUndoProcessor
    {
        public static LevelSceneState ProcessUndoBegin(LevelSceneState current)
        {
            // When undo is refused, the scene goes straight to Idle and skips PreIdle and UndoEnd.
            if (!LevelUndoService.IsUndoAllowed())
            {
                return LevelSceneState.Idle;
            }

            // Data
            
            var last = GameDataService.GetLastMove();

            // IsUndoAllowed already needs a last move, but both reads are checked again here. If
            // either is missing, the scene goes to UndoEnd without changing anything.
            if (last == null)
            {
                return LevelSceneState.UndoEnd;
            }

            var data = GameDataService.GetCurrent();

            if (data == null)
            {
                return LevelSceneState.UndoEnd;
            }

            // Seed

            var toRemove = NumberModelService.GetDiff(data.Elements, last.Elements);
            // toRemove holds elements that exist now but not in the last move, and toRestore the
            // reverse. Removing the one and adding the other turns the board back into the last
            // move.
            var toRestore = NumberModelService.GetDiff(last.Elements, data.Elements);

            // Links are cleared before the board changes.
            LevelElementLinkService.Clear();
            LevelElementSeedService.Unseed(toRemove);
            LevelElementSeedService.Seed(toRestore);

            LevelUndoService.Undo();
            // The current model is read again after Undo, which restores the last move through
            // GameDataService.
            LevelElementDataService.SetCurrentModel(GameDataService.GetCurrent(), false);

            return LevelSceneState.UndoEnd;
        }

        public static LevelSceneState ProcessUndoEnd(LevelSceneState current)
        {
            var pops = LevelElementQueryService.GetAll<PopComponent>().Any();
            
            if (pops)
            {
                return current;
            }

            var disappears = LevelElementQueryService.GetAll<DisappearComponent>().Any();

            if (disappears)
            {
                return current;
            }

            // The undo button is updated only after the animations finish, because the budget has
            // changed.
            LevelButtonInitializerService.ToggleUndo();
            return LevelSceneState.PreIdle;
        }
    }
}

/*
 * Converts the level's live state to and from a GameDataModel. GetCurrentModel collects values
 * from the score, moves, counter, undo, link, mode and session services, plus a map of every
 * element on the board. Update passes that snapshot to GameDataService.SaveCurrent.
 * SetCurrentModel pushes a model back into those services. It applies only fields that hold
 * values, and it does not touch the Elements list.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using System;
using System.Linq;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementDataService
    {
        public static bool HasCurrentData()
        {
            return true;
        }

        public static void Update()
        {
            var model = GetCurrentModel();
            GameDataService.SaveCurrent(model);
        }

        /// <summary>
        /// The full flag decides whether undo, link, binary mode and session id are applied. With
        /// full false, only score, moves, combos, max elements and counter are restored, each only
        /// if present.
        /// </summary>
        public static void SetCurrentModel(GameDataModel model, bool full)
        {
            if (model.Score.HasValue)
            {
                LevelElementScoreService.SetCurrentScore(model.Score.Value);
            }
            if (model.Moves.HasValue)
            {
                LevelElementMovesService.SetMoves(model.Moves.Value);
            }
            if (model.Combos.HasValue)
            {
                LevelElementScoreService.SetCombos(model.Combos.Value);
            }
            if (model.MaxElements.HasValue)
            {
                LevelElementScoreService.SetMaxElements(model.MaxElements.Value);
            }
            if (model.Counter.HasValue)
            {
                LevelSceneCounterService.SetCurrent(model.Counter.Value);
            }

            // With full set, missing undo values are not left as they were. Available falls back
            // to LevelUndoService.SetInitial, and consumed falls back to 0.
            if (model.UndosAvailable.HasValue && full)
            {
                LevelUndoService.SetAvailable(model.UndosAvailable.Value);
            }
            if (!model.UndosAvailable.HasValue && full)
            {
                LevelUndoService.SetInitial();
            }
            if (model.UndosConsumed.HasValue && full)
            {
                LevelUndoService.SetConsumed(model.UndosConsumed.Value);
            }
            if (!model.UndosConsumed.HasValue && full)
            {
                LevelUndoService.SetConsumed(0);
            }

            // Link state is only ever switched on here, never off. A false or missing
            // IsLinkEnabled leaves the current state unchanged, and WasLinkEnabled below behaves
            // the same way.
            if (model.IsLinkEnabled.HasValue)
            {
                if (model.IsLinkEnabled.Value && full)
                {
                    LevelElementLinkService.Enable();
                }
            }
            if (model.WasLinkEnabled.HasValue)
            {
                if (model.WasLinkEnabled.Value && full)
                {
                    LevelElementLinkService.SetWasEnabled(true);
                }
            }
            // A missing IsBinary counts as enabled. A model without that field therefore restores
            // with binary mode on.
            if (full)
            {
                if (model.IsBinary.HasValue)
                {
                    if (model.IsBinary.Value)
                    {
                        LevelElementModeService.Enable();
                    }
                    else
                    {
                        LevelElementModeService.Disable();
                    }
                }
                else
                {
                    LevelElementModeService.Enable();
                }
            }

            // An empty Guid is skipped, so the existing session id is kept.
            if (model.Id != Guid.Empty && full)
            {
                LevelElementSessionService.Set(model.Id);
            }
        }

        public static GameDataModel GetCurrentModel()
        {
            var blocksObjects = LevelElementQueryService.GetAll().ToArray();
            // Every nullable field is filled here, so a model built by this method passes all the
            // HasValue checks when it is fed back to SetCurrentModel.
            var result = new GameDataModel
                             {
                                 Id = LevelElementSessionService.Get(),
                                 IsLinkEnabled = LevelElementLinkService.IsEnabled(),
                                 WasLinkEnabled = LevelElementLinkService.WasEnabled(),
                                 IsBinary = LevelElementModeService.IsBinary(),
                                 Elements = LevelElementMatrixService.ConverToMap(blocksObjects).ToList(),
                                 Score = LevelElementScoreService.GetCurrentScore(),
                                 Moves = LevelElementMovesService.GetMoves(),
                                 Combos = LevelElementScoreService.GetCombos(),
                                 MaxElements = LevelElementScoreService.GetMaxElements(),
                                 Counter = LevelSceneCounterService.GetCurrent(),
                                 UndosAvailable = LevelUndoService.GetAvailable(),
                                 UndosConsumed = LevelUndoService.GetConsumed()
                             };
            return result;
        }
    }
}

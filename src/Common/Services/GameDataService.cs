/*
 * Keeps the board in three serialized slots of PlayerDataService: the current game, the last game,
 * and the state before the latest move, which serves as the undo point. SaveCurrent shifts the old
 * current state into the last-move slot whenever the elements change, and RestoreLastMove copies
 * it back once. The readers return null for a missing slot, for a model with no elements and for a
 * failed deserialization. A slot cleared with an empty model therefore reads the same as one never
 * written.
 */
using Assets.Scripts.Common.Models;
using System;
using System.Linq;

namespace Assets.Scripts.Common.Services
{
    public class GameDataService
    {
        /// <summary>
        /// Only the current and undo slots are reset, and LastGameData is left as it is.
        /// </summary>
        public static void ClearAll()
        {
            ClearCurrent();
            ClearLastMove();
        }

        public static void ClearCurrent()
        {
            var emptyGameData = new GameDataModel();
            var serialized = SerializerService.Serialize(emptyGameData);
            PlayerDataService.CurrentGameData = serialized;
        }

        public static void ClearLastMove()
        {
            var emptyGameData = new GameDataModel();
            var serialized = SerializerService.Serialize(emptyGameData);
            PlayerDataService.LastMoveData = serialized;
        }

        public static void SaveCurrent(GameDataModel model)
        {
            // An empty board is never stored, so saving one cannot wipe a game in progress or its
            // undo state.
            if (model.Elements.Count == 0)
            {
                return;
            }

            var current = GetCurrent();
            if (current != null)
            {
                var diff = NumberModelService.GetDiff(current.Elements, model.Elements);
                // GetDiff works in one direction only, so both directions are checked. When
                // neither side has an element the other lacks, the board counts as unchanged. The
                // new text then overwrites the current slot without touching the undo or last-game
                // slots.
                if (!diff.Any() && !NumberModelService.GetDiff(model.Elements, current.Elements).Any())
                {
                    PlayerDataService.CurrentGameData = SerializerService.Serialize<GameDataModel>(model);
                    return;
                }
            }

            if (PlayerDataService.CurrentGameData != null)
            {
                // The state before this move becomes the undo point. A current slot holding only a
                // cleared empty model is copied too, and it later reads as no last move.
                PlayerDataService.LastMoveData = PlayerDataService.CurrentGameData;
            }

            // The chained assignment writes the same serialized text to both the current and the
            // last-game slots.
            PlayerDataService.LastGameData = PlayerDataService.CurrentGameData = SerializerService.Serialize(model);
        }

        public static GameDataModel GetCurrent()
        {
            try
            {
                var data = PlayerDataService.CurrentGameData;
                if (data == null)
                    return null;

                var deserialized = SerializerService.Deserialize<GameDataModel>(data);
                return deserialized.Elements.Count == 0 ? null : deserialized;
            }
            catch (Exception ex)
            {
                LoggerService.Log("Unable to read level");
                LoggerService.Log(ex.Message);
                return null;
            }
        }

        public static GameDataModel GetLastGame()
        {
            try
            {
                var data = PlayerDataService.LastGameData;
                if (data == null)
                    return null;

                var deserialized = SerializerService.Deserialize<GameDataModel>(data);
                return deserialized.Elements.Count == 0 ? null : deserialized;
            }
            catch (Exception ex)
            {
                LoggerService.Log("Unable to read level");
                LoggerService.Log(ex.Message);
                return null;
            }
        }

        public static GameDataModel GetLastMove()
        {
            try
            {
                var data = PlayerDataService.LastMoveData;
                if (data == null)
                    return null;

                var deserialized = SerializerService.Deserialize<GameDataModel>(data);
                return deserialized.Elements.Count == 0 ? null : deserialized;
            }
            catch (Exception ex)
            {
                LoggerService.Log("Unable to read level");
                LoggerService.Log(ex.Message);
                return null;
            }
        }

        public static void RestoreLastMove()
        {
            var lastMove = PlayerDataService.LastMoveData;
            // A cleared last move is an empty model, which GetLastMove reads as none, so it is not
            // copied over the current game.
            if (GetLastMove() == null)
                return;

            // The raw text read before the check is written back, so the current slot gets exactly
            // what was saved. Clearing the last-move slot afterwards means a second restore in a
            // row does nothing.
            PlayerDataService.CurrentGameData = lastMove;
            ClearLastMove();
        }
    }
}

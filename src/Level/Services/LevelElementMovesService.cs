/*
 * Keeps one static move counter for the level. Callers reset it or restore it, and IncrementMoves
 * adds a move only when LevelElementHistoryService.HasChanged reports a change.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementMovesService
    {
        private static int moves;

        public static void Reset()
        {
            moves = 0;
        }

        public static void SetMoves(int value)
        {
            moves = value;
        }

        public static void IncrementMoves()
        {
            if (!LevelElementHistoryService.HasChanged())
            {
                return;
            }

            moves++;
        }

        public static int GetMoves()
        {
            return moves;
        }
    }
}

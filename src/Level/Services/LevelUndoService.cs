/*
 * Keeps the undo budget in two static counters: how many undos are still available and how many
 * have been used. Undo is allowed only when a last move is stored, the budget is above zero, and
 * the stored move differs from the current board. Extra undos through an advert are offered only
 * once the budget is spent and fewer than six undos have been used. Undo reverts the history and
 * game data and moves one unit from available to consumed.
 */
using System.Linq;

namespace Assets.Scripts.Level.Services
{
    public static class LevelUndoService
    {
        /// <summary>
        /// Reset and SetInitial start the budget at this value, and a finished undo advert adds
        /// AdditionalUndoCount to it.
        /// </summary>
        public const int InitialUndoCount = 2;
        public const int AdditionalUndoCount = 4;
        
        private static int availableUndoCount;
        private static int consumedUndoCount;

        public static bool IsUndoAllowed()
        {
            if (Common.Services.GameDataService.GetLastMove() == null)
            {
                return false;
            }

            if (availableUndoCount <= 0)
            {
                return false;
            }

            var last = Common.Services.GameDataService.GetLastMove();
            var current = Common.Services.GameDataService.GetCurrent();
            var diff = Common.Services.NumberModelService.GetDiff(last.Elements, current.Elements);
            // The diff is taken in both directions, so an element that was only added or only
            // removed still counts as a change.
            var any = diff.Any() || Common.Services.NumberModelService.GetDiff(current.Elements, last.Elements).Any();

            return any;
        }

        /// <summary>
        /// Example: after the first two undos, available is 0 and consumed is 2, so an advert is
        /// offered and adds 4. Once those are used, consumed reaches 6 and no further advert is
        /// offered.
        /// </summary>
        public static bool IsUndoAdditionalAllowed()
        {
            if (availableUndoCount > 0)
            {
                return false;
            }

            if (consumedUndoCount >= 6)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Does not check the budget itself. LevelUndoProcessor calls IsUndoAllowed before calling
        /// this.
        /// </summary>
        public static void Undo()
        {
            LevelElementHistoryService.RemoveLast();
            Common.Services.GameDataService.RestoreLastMove();
            availableUndoCount--;
            consumedUndoCount++;
        }

        /// <summary>
        /// Unlike Reset, this leaves the consumed count unchanged.
        /// </summary>
        public static void SetInitial()
        {
            availableUndoCount = InitialUndoCount;
        }

        public static void Reset()
        {
            availableUndoCount = InitialUndoCount;
            consumedUndoCount = 0;
        }

        public static void SetAvailable(int value)
        {
            availableUndoCount = value;
        }

        public static int GetAvailable()
        {
            return availableUndoCount;
        }

        public static void SetConsumed(int value)
        {
            consumedUndoCount = value;
        }

        public static int GetConsumed()
        {
            return consumedUndoCount;
        }
    }
}

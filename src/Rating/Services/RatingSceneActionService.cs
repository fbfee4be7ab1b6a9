/*
 * Holds the single pending rating-dialog action. The first SetAction after a reset wins and locks
 * out later ones until ResetAction, so a second tap during an animation is ignored.
 */
using Assets.Scripts.Rating.Enumerations;

namespace Assets.Scripts.Rating.Services
{
    public static class RatingSceneActionService
    {
        private static RatingSceneAction currentAction;
        private static bool isLocked;

        public static void InitializeAction()
        {
            // Clears the action but leaves the lock as it is.
            currentAction = RatingSceneAction.Undefined;
        }

        public static void ResetAction()
        {
            currentAction = RatingSceneAction.Undefined;
            isLocked = false;
        }

        public static void SetAction(RatingSceneAction action)
        {
            if (isLocked)
            {
                return;
            }

            isLocked = true;

            currentAction = action;
        }

        public static RatingSceneAction GetAction()
        {
            return currentAction;
        }
    }
}

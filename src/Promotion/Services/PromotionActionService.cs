/*
 * Keeps the pending promotion action in static fields with the same first-wins lock as the menu.
 * SetAction is ignored after its first call until ResetAction clears both the action and the lock;
 * InitializeAction clears only the action.
 */
namespace Assets.Scripts.Promotion.Services
{
    using Enumerations;

    public static class PromotionActionService
    {
        private static PromotionSceneAction currentAction;

        private static bool isLocked;

        public static void InitializeAction()
        {
            currentAction = PromotionSceneAction.Undefined;
        }

        public static void ResetAction()
        {
            currentAction = PromotionSceneAction.Undefined;
            isLocked = false;
        }

        public static void SetAction(PromotionSceneAction action)
        {
            if(isLocked)
            {
                return;
            }

            isLocked = true;
            currentAction = action;
        }

        public static PromotionSceneAction GetAction()
        {
            return currentAction;
        }
    }
}

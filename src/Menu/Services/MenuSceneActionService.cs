/*
 * Holds the single pending menu action in static fields shared by the menu services. The first
 * SetAction after a reset wins: it sets the lock, and later calls are dropped until ResetAction
 * clears both the action and the lock.
 */
namespace Assets.Scripts.Menu.Services
{
    using Enumerations;

    public static class MenuSceneActionService
    {
        private static MenuSceneAction currentAction;

        private static bool isLocked;

        /// <summary>
        /// Clears only the action; the lock keeps whatever value it had.
        /// </summary>
        public static void InitializeAction()
        {
            currentAction = MenuSceneAction.Undefined;
        }

        public static void ResetAction()
        {
            currentAction = MenuSceneAction.Undefined;
            isLocked = false;
        }

        public static void SetAction(MenuSceneAction action)
        {
            if(isLocked)
            {
                return;
            }

            isLocked = true;
            currentAction = action;
        }

        public static MenuSceneAction GetAction()
        {
            return currentAction;
        }
    }
}

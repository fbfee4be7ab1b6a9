/*
 * Holds the single pending reload action in static state shared across the scene. The first
 * SetAction wins: it locks, and later calls are ignored until ResetAction. InitializeAction clears
 * the action but leaves the lock unchanged.
 */
using Assets.Scripts.Reload.Enumerations;

namespace Assets.Scripts.Reload.Services
{
  public static class ReloadSceneActionService
  {
    private static ReloadSceneAction currentAction;
    private static bool isLocked;

    public static void InitializeAction()
    {
      currentAction = ReloadSceneAction.Undefined;
    }

    public static void ResetAction()
    {
      currentAction = ReloadSceneAction.Undefined;
      isLocked = false;
    }

    public static void SetAction(ReloadSceneAction action)
    {
      if (isLocked)
      {
        return;
      }

      isLocked = true;
      currentAction = action;
    }

    public static ReloadSceneAction GetAction()
    {
      return currentAction;
    }
  }
}

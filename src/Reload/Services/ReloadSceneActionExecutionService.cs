/*
 * Acts on the action held by ReloadSceneActionService. Update decides whether the state machine
 * leaves ActionStart, and Execute, called once the buttons are gone, performs the action.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Reload.Enumerations;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Reload.Services
{
  public static class ReloadSceneActionExecutionService
  {
    /// <summary>
    /// Any of the four defined actions starts teardown; Undefined or any other value sends the
    /// machine back to Idle.
    /// </summary>
    public static ReloadSceneState Update(ReloadSceneState current)
    {
      switch (ReloadSceneActionService.GetAction())
      {
        case ReloadSceneAction.Easy:
          return ReloadSceneState.DeinitializeBegin;
        case ReloadSceneAction.Medium:
          return ReloadSceneState.DeinitializeBegin;
        case ReloadSceneAction.Hard:
          return ReloadSceneState.DeinitializeBegin;
        case ReloadSceneAction.Back:
          return ReloadSceneState.DeinitializeBegin;
      }
      
      return ReloadSceneState.Idle;
    }

    public static void Execute()
    {
      var action = ReloadSceneActionService.GetAction();
      if (action == ReloadSceneAction.Undefined)
      {
        return;
      }

      // Resetting before the switch clears the action and unlocks SetAction, so later calls return
      // at the Undefined check.
      ReloadSceneActionService.ResetAction();

      switch (action)
      {
        case ReloadSceneAction.Easy:
          // A new game at the chosen difficulty clears stored game data and saves the difficulty
          // as an int before loading LevelScene; Back only loads MenuScene.
          GameDataService.ClearAll();
          PlayerDataService.Difficulty = (int)GameDifficulty.Easy;
          SceneManager.LoadScene("LevelScene");
          break;
        case ReloadSceneAction.Medium:
          GameDataService.ClearAll();
          PlayerDataService.Difficulty = (int)GameDifficulty.Medium;
          SceneManager.LoadScene("LevelScene");
          break;
        case ReloadSceneAction.Hard:
          GameDataService.ClearAll();
          PlayerDataService.Difficulty = (int)GameDifficulty.Hard;
          SceneManager.LoadScene("LevelScene");
          break;
        case ReloadSceneAction.Back:
          SceneManager.LoadScene("MenuScene");
          break;
      }
      
    }
  }
}

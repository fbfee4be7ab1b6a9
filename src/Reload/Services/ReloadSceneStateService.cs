/*
 * Runs the reload scene as a state machine, one step per call from ReloadManagerComponent.Update.
 * It shows the buttons and queues the prompt, then waits while any interface element still has an
 * AppearComponent. It idles until an action is set, waits for ShrinkComponent to go, hides the
 * buttons, waits for DisappearComponent to go and finally executes the action.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Reload.Enumerations;

namespace Assets.Scripts.Reload.Services
{
  public static class ReloadSceneStateService
  {
    public static ReloadSceneState InitializeState()
    {
      var result = ReloadSceneState.Undefined;

      return result;
    }

    public static ReloadSceneState Update(ReloadSceneState state)
    {
      // A state with no case in the switch is returned unchanged.
      var result = state;

      switch (state)
      {
        case ReloadSceneState.Undefined:
          result = ProcessUndefined();
          break;
        case ReloadSceneState.Initialize:
          result = ProcessInitialize();
          break;
        case ReloadSceneState.InitializeEnd:
          result = ProcessInitializeEnd();
          break;
        case ReloadSceneState.Idle:
          result = ProcessIdle();
          break;
        case ReloadSceneState.ActionStart:
          result = ProcessActionStart(state);
          break;
        case ReloadSceneState.DeinitializeBegin:
          result = ProcessDeinitializeBegin(state);
          break;
        case ReloadSceneState.Deinitialize:
          result = ProcessDeinitialize();
          break;
        case ReloadSceneState.DeinitializeEnd:
          result = ProcessDeinitializeEnd(state);
          break;
      }

      Log(state, result);

      return result;
    }

    private static ReloadSceneState ProcessUndefined()
    {
      ReloadButtonInitializerService.Show();
      // The prompt goes to ReloadTextMessageService, from which ReloadTextMessageComponent later
      // types it out.
      ReloadTextMessageService.Queue(Common.Services.LocalizationService.GetLocalizedText("Reload.Difficulty"));

      var result = ReloadSceneState.Initialize;

      return result;
    }

    private static ReloadSceneState ProcessInitialize()
    {
      // The state repeats each frame until no tagged object carries an AppearComponent.
      var any = ReloadButtonQueryService.GetAll<AppearComponent>().Any();
      var result = any ? ReloadSceneState.Initialize : ReloadSceneState.InitializeEnd;

      return result;
    }

    private static ReloadSceneState ProcessInitializeEnd()
    {
      var result = ReloadSceneState.Idle;

      return result;
    }

    private static ReloadSceneState ProcessIdle()
    {
      var action = ReloadSceneActionService.GetAction();
      var result = action == ReloadSceneAction.Undefined
                    ? ReloadSceneState.Idle
                    : ReloadSceneState.ActionStart;

      return result;
    }

    private static ReloadSceneState ProcessActionStart(ReloadSceneState current)
    {
      var result = ReloadSceneActionExecutionService.Update(current);

      return result;
    }

    private static ReloadSceneState ProcessDeinitializeBegin(ReloadSceneState current)
    {
      // Buttons are hidden only after every ShrinkComponent is gone, so any running shrink
      // finishes before Hide.
      var any = ReloadButtonQueryService.GetAll<ShrinkComponent>().Any();
      if (any)
      {
        return current;
      }

      // Hide is called once, on the frame the machine moves to Deinitialize.
      ReloadButtonInitializerService.Hide();

      var result = ReloadSceneState.Deinitialize;

      return result;
    }

    private static ReloadSceneState ProcessDeinitialize()
    {
      var any = ReloadButtonQueryService.GetAll<DisappearComponent>().Any();
      var result = any ? ReloadSceneState.Deinitialize : ReloadSceneState.DeinitializeEnd;

      return result;
    }

    private static ReloadSceneState ProcessDeinitializeEnd(ReloadSceneState current)
    {
      // The state stays DeinitializeEnd, so Execute runs on every later frame; after its first
      // run, the reset action makes it return at once.
      ReloadSceneActionExecutionService.Execute();

      var result = current;

      return result;
    }

    private static void Log(ReloadSceneState before, ReloadSceneState after)
    {
      if (before != after)
      {
      }
    }


  }
}

/*
 * Drives the reload scene. Awake seeds the state machine and Start logs analytics. Each Update
 * first checks for Escape, then advances ReloadSceneStateService by one step and keeps the
 * returned state.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Reload.Enumerations;
using Assets.Scripts.Reload.Services;
using UnityEngine;

namespace Assets.Scripts.Reload.Components
{
  public class ReloadManagerComponent : MonoBehaviour
  {
    /// <summary>
    /// Current scene state; only ReloadSceneStateService produces new values for it.
    /// </summary>
    private ReloadSceneState reloadState;

    public void Awake()
    {
      reloadState = ReloadSceneStateService.InitializeState();
    }

    public void Start()
    {
      AnalyticsService.Instance().LogScreen("Reload", GetType().Name);
      AnalyticsService.Instance().LogEvent("scene_reload");
    }

    public void Update()
    {
      UpdateBack();
      reloadState = ReloadSceneStateService.Update(reloadState);
    }

    public void UpdateBack()
    {
      if (!Input.GetKeyDown(KeyCode.Escape))
      {
        return;
      }

      Application.Quit();
    }
  }
}

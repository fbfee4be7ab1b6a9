using Assets.Scripts.Common.Services;
using Assets.Scripts.Reload.Services;
using Assets.Scripts.Score.Services;
using UnityEngine;

namespace Assets.Scripts.Score.Components
{
  public class ScoreManagerComponent : MonoBehaviour
  {
    public void Start()
    {
      // Logs the event name "scene_reload" from this score screen.
      AnalyticsService.Instance().LogScreen("Score", GetType().Name);
      AnalyticsService.Instance().LogEvent("scene_reload");

      ScoreElementInitializerService.Show();
      ScoreButtonInitializerService.Show();

      // Picked up by ScoreHeaderTextComponent on its next idle frame.
      ScoreTextService.Queue(LocalizationService.GetLocalizedText("Score.Congratulations"));
    }
  }
}

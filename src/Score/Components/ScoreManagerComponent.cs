/*
 * On start, logs the score screen to analytics, shows the score elements and buttons, and queues
 * the congratulations text for ScoreHeaderTextComponent to type out.
 */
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
      AnalyticsService.Instance().LogScreen("Score", GetType().Name);
      AnalyticsService.Instance().LogEvent(Common.Constants.EventNames.SceneScore);

      ScoreElementInitializerService.Show();
      ScoreButtonInitializerService.Show();

      ScoreTextService.Queue(LocalizationService.GetLocalizedText("Score.Congratulations"));
    }
  }
}

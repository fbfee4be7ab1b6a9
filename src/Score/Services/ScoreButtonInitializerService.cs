/*
 * Shows or hides the score scene's Back and Play buttons through AbstractInitializerService,
 * building fresh configurations on each call.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Score.Constants;

namespace Assets.Scripts.Score.Services
{
  public class ScoreButtonInitializerService : AbstractInitializerService
  {
    public static void Show()
    {
      Show(ScoreButtonConfiguations.ButtonBack);
      Show(ScoreButtonConfiguations.ButtonPlay);
    }

    public static void Hide()
    {
      Hide(ScoreButtonConfiguations.ButtonBack);
      Hide(ScoreButtonConfiguations.ButtonPlay);
    }
  }

}

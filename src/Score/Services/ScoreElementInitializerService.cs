/*
 * Shows the four score rows through AbstractInitializerService from top to bottom; their
 * configured delays stagger them.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Score.Constants;

namespace Assets.Scripts.Score.Services
{
  public class ScoreElementInitializerService : AbstractInitializerService
  {
    public static void Show()
    {
      Show(ScoreElementConfigurations.Points);
      Show(ScoreElementConfigurations.Moves);
      Show(ScoreElementConfigurations.Combos);
      Show(ScoreElementConfigurations.Elements);
    }
  }
}

/*
 * Shows or hides the reload scene's four buttons through AbstractInitializerService, in the order
 * easy, medium, hard, back. Each call passes a freshly built configuration from
 * ReloadButtonConfiguration.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Reload.Constants;

namespace Assets.Scripts.Reload.Services
{
  public class ReloadButtonInitializerService : AbstractInitializerService
  {
    public static void Show()
    {
      Show(ReloadButtonConfiguration.ButtonEasy);
      Show(ReloadButtonConfiguration.ButtonMedium);
      Show(ReloadButtonConfiguration.ButtonHard);

      Show(ReloadButtonConfiguration.ButtonBack);
    }

    public static void Hide()
    {
      Hide(ReloadButtonConfiguration.ButtonEasy);
      Hide(ReloadButtonConfiguration.ButtonMedium);
      Hide(ReloadButtonConfiguration.ButtonHard);

      Hide(ReloadButtonConfiguration.ButtonBack);
    }
  }
}

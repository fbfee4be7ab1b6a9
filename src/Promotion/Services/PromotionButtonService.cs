/*
 * Shows or hides the cancel and accept buttons together through the inherited Show and Hide, using
 * fresh settings from PromotionConfiguration on every call.
 */
namespace Assets.Scripts.Promotion.Services
{
    using Constants;

    using Assets.Scripts.Common.Services;

    public class PromotionButtonService : AbstractInitializerService
    {
        public static void ShowButtons()
        {
            Show(PromotionConfiguration.ButtonCancel);
            Show(PromotionConfiguration.ButtonAccept);
        }

        public static void HideButtons()
        {
            Hide(PromotionConfiguration.ButtonCancel);
            Hide(PromotionConfiguration.ButtonAccept);
        }
    }
}

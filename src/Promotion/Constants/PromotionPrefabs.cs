/*
 * Resource paths of the promotion buttons, read by PromotionConfiguration when it builds each
 * button's settings.
 */
namespace Assets.Scripts.Promotion.Constants
{
    public class PromotionPrefabs
    {
        public const string ButtonAccept = "prefabs/promotion/buttons/button_accept";

        public const string ButtonCancel = "prefabs/promotion/buttons/button_cancel";
    }
}

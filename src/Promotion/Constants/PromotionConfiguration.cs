/*
 * Builds the placement settings for the promotion screen's two buttons: cancel near the
 * bottom-left corner and accept near the bottom-right. Each property read creates a new object
 * from the current screen corners and then sets the prefab path from PromotionPrefabs. Name is
 * left unset.
 */
namespace Assets.Scripts.Promotion.Constants
{
    using Assets.Scripts.Common.Models;
    using Assets.Scripts.Common.Services;

    public static class PromotionConfiguration
    {
        public static InitializationConfiguration ButtonCancel
        {
            get
            {
                var result = GetLeft();
                result.Prefab = PromotionPrefabs.ButtonCancel;

                return result;
            }
        }

        public static InitializationConfiguration ButtonAccept
        {
            get
            {
                var result = GetRight();
                result.Prefab = PromotionPrefabs.ButtonAccept;

                return result;
            }
        }

        private static InitializationConfiguration GetLeft()
        {
            // Moves one unit inward and one unit up from the corner, so a left-bottom corner of
            // (-5, -3) gives (-4, -2).
            var lb = ScreenService.GetLeftBottom();

            var result = new InitializationConfiguration
                             {
                                 Position = new UnityEngine.Vector3(lb.x + 1f, lb.y + 1f),
                                 Delay = 0f
                             };

            return result;
        }

        private static InitializationConfiguration GetRight()
        {
            // Works like GetLeft from the other corner: a right-bottom corner of (5, -3) gives (4,
            // -2).
            var rb = ScreenService.GetRightBottom();

            var result = new InitializationConfiguration
                             {
                                 Position = new UnityEngine.Vector3(rb.x - 1f, rb.y + 1f),
                                 Delay = 0f
                             };

            return result;
        }
    }
}

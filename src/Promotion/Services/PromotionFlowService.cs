/*
 * Decides whether the promotion screen should appear and records in PlayerPrefs that it has been
 * shown. DoShowPromotion returns true only when both session counters from GameSessionService are
 * past their thresholds and the stored flag is not set.
 */
namespace Assets.Scripts.Promotion.Services
{
    using Assets.Scripts.Common.Services;

    using UnityEngine;

    public class PromotionFlowService
    {
        private const string WasPromotionDialogDisplayedKey = "WasPromotionDialogDisplayed";

        private const int ApplicationSessionIndexThreshold = 3;

        private const int GameSessionIndexThreshold = 5;

        public static bool WasPromotionPresented
        {
            get
            {
                if(PlayerPrefs.HasKey(PromotionFlowService.WasPromotionDialogDisplayedKey) == false)
                {
                    return false;
                }

                // The setter stores value.ToString(), which gives "True" or "False", and
                // bool.Parse reads either back. Any other stored text makes the parse throw a
                // FormatException, and a missing key counts as false.
                var result = bool.Parse(PlayerPrefs.GetString(PromotionFlowService.WasPromotionDialogDisplayedKey));
                
                return result;
            }
            set
            {
                PlayerPrefs.SetString(PromotionFlowService.WasPromotionDialogDisplayedKey, value.ToString());
            }
        }

        public static bool DoShowPromotion()
        {
            var applicationSessionIndex = GameSessionService.GetApplicationSessionIndex();
            // Both thresholds are exclusive. An application session index of 3 returns false,
            // while 4, with a game session index of 6 and no earlier presentation, returns true.
            if(applicationSessionIndex <= PromotionFlowService.ApplicationSessionIndexThreshold)
            {
                return false;
            }

            var gameSessionIndex = GameSessionService.GetGameSessionIndex();
            if(gameSessionIndex <= PromotionFlowService.GameSessionIndexThreshold)
            {
                return false;
            }

            if(PromotionFlowService.WasPromotionPresented == true)
            {
                return false;
            }

            return true;
        }
    }
}

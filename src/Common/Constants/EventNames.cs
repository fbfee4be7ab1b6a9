/*
 * Lists snake_case event name strings: advertisement events for hint and undo, a button click,
 * promotion steps, a rating dialog, one scene event per screen, and two score events. Because
 * these are const, their values are compiled into the code that uses them.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class EventNames
    {
        #region Constant

        /// <summary>
        /// Each advertisement action has four events for the started, finished, skipped and failed
        /// outcomes, and the undo group below follows the same pattern.
        /// </summary>
        public const string AdvertisementHintStarted = "ad_hint_started";

        public const string AdvertisementHintFinished = "ad_hint_finished";

        public const string AdvertisementHintSkipped = "ad_hint_skipped";

        public const string AdvertisementHintFailed = "ad_hint_failed";

        public const string AdvertisementUndoStarted = "ad_undo_started";

        public const string AdvertisementUndoFinished = "ad_undo_finished";

        public const string AdvertisementUndoSkipped = "ad_undo_skipped";

        public const string AdvertisementUndoFailed = "ad_undo_failed";

        public const string ButtonClick = "button_click";

        public const string PromotionBegin = "promotion_begin";

        public const string PromotionAccept = "promotion_accept";

        public const string PromotionCancel = "promotion_cancel";

        public const string RatingDialog = "rating_dialog";

        /// <summary>
        /// There is one scene event for each of the eight Screens names, in the same order.
        /// </summary>
        public const string SceneBootstrap = "scene_bootstrap";

        public const string SceneTutorial = "scene_tutorial";

        public const string SceneMenu = "scene_menu";

        public const string SceneLevel = "scene_level";

        public const string SceneScore = "scene_score";

        public const string SceneRating = "scene_rating";

        public const string SceneReload = "scene_reload";

        public const string ScenePromotion = "scene_promotion";

        public const string ScoreThreshold = "score_threshold";

        public const string ScoreMax = "score_max";

        #endregion
    }
}

/*
 * Holds resource paths for the level screen's button prefabs under prefabs/level/buttons. The
 * link, binary and undo toggles each come as an enabled and a disabled prefab. Ad and reload
 * confirmations have separate accept and cancel prefabs, and the undo ad has its own accept
 * prefab.
 */
namespace Assets.Scripts.Level.Constants
{
    public static class LevelButtonPrefabs
    {
        #region Constant

        public const string ButtonBack = "prefabs/level/buttons/button_back";

        public const string ButtonReload = "prefabs/level/buttons/button_reload";

        public const string ButtonLinkEnabled = "prefabs/level/buttons/button_link_enabled";

        public const string ButtonLinkDisabled = "prefabs/level/buttons/button_link_disabled";

        /// <summary>
        /// The two accept-ad prefabs share the single ButtonCancelAd prefab, while reload has its
        /// own accept and cancel pair.
        /// </summary>
        public const string ButtonAcceptAd = "prefabs/level/buttons/button_accept_ad";

        public const string ButtonAcceptAdUndo = "prefabs/level/buttons/button_accept_ad_undo";

        public const string ButtonCancelAd = "prefabs/level/buttons/button_cancel_ad";

        public const string ButtonAcceptReload = "prefabs/level/buttons/button_accept_reload";

        public const string ButtonCancelReload = "prefabs/level/buttons/button_cancel_reload";

        public const string ButtonBinaryEnabled = "prefabs/level/buttons/button_binary_enabled";

        public const string ButtonBinaryDisabled = "prefabs/level/buttons/button_binary_disabled";

        public const string ButtonUndoEnabled = "prefabs/level/buttons/button_undo_enabled";

        public const string ButtonUndoDisabled = "prefabs/level/buttons/button_undo_disabled";

        #endregion
    }
}

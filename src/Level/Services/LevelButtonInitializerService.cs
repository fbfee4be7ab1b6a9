/*
 * Shows and hides the level screen's buttons through the Show, Hide, ShowInstant and HideInstant
 * helpers of AbstractInitializerService. Each helper takes a configuration from
 * LevelButtonConfiguration. Link, binary mode and undo each exist as an enabled and a disabled
 * variant. The matching Initialize and Toggle methods pick which variant is visible from the
 * current state in LevelElementLinkService, LevelElementModeService or LevelUndoService. Toggles
 * therefore have to run after that state has changed, because they read it to decide what to swap.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Constants;

namespace Assets.Scripts.Level.Services
{
    public class LevelButtonInitializerService : AbstractInitializerService
    {
        /// <summary>
        /// Undo always starts in its disabled form. ToggleUndo replaces it once an undo becomes
        /// allowed.
        /// </summary>
        public static void Initialize()
        {
            Show(LevelButtonConfiguration.ButtonReload);
            Show(LevelButtonConfiguration.ButtonBack);
            Show(LevelButtonConfiguration.ButtonUndoDisabled);
        }

        public static void InitializeLink()
        {
            // Only one of the two link buttons is shown, chosen from the link state at the moment
            // of the call.
            Show(LevelElementLinkService.IsEnabled() ? LevelButtonConfiguration.ButtonLinkEnabled : LevelButtonConfiguration.ButtonLinkDisabled);        
        }

        public static void InitializeBinary()
        {
            Show(LevelElementModeService.IsBinary() ? LevelButtonConfiguration.ButtonBinaryEnabled : LevelButtonConfiguration.ButtonBinaryDisabled);        
        }

        public static void ShowReload()
        {
            Show(LevelButtonConfiguration.ButtonReload);
        }

        public static void HideReload()
        {
            Hide(LevelButtonConfiguration.ButtonReload);
        }

        public static void ShowBack()
        {
            Show(LevelButtonConfiguration.ButtonBack);
        }

        public static void HideBack()
        {
            Hide(LevelButtonConfiguration.ButtonBack);
        }

        public static void ShowCancelAd()
        {
            Show(LevelButtonConfiguration.ButtonCancelAd);
        }

        public static void HideCancelAd()
        {
            Hide(LevelButtonConfiguration.ButtonCancelAd);
        }

        public static void ShowCancelReload()
        {
            Show(LevelButtonConfiguration.ButtonCancelReload);
        }

        public static void HideCancelReload()
        {
            Hide(LevelButtonConfiguration.ButtonCancelReload);
        }

        public static void ShowAcceptAd()
        {
            Show(LevelButtonConfiguration.ButtonAcceptAd);
        }

        /// <summary>
        /// ButtonAcceptAdUndo is a separate button from ButtonAcceptAd. HideAcceptAd does not
        /// remove it, so each one needs its own hide call.
        /// </summary>
        public static void ShowAcceptAdUndo()
        {
            Show(LevelButtonConfiguration.ButtonAcceptAdUndo);
        }

        public static void HideAcceptAd()
        {
            Hide(LevelButtonConfiguration.ButtonAcceptAd);
        }

        public static void HideAcceptAdUndo()
        {
            Hide(LevelButtonConfiguration.ButtonAcceptAdUndo);
        }

        public static void ShowAcceptReload()
        {
            Show(LevelButtonConfiguration.ButtonAcceptReload);
        }

        public static void HideAcceptReload()
        {
            Hide(LevelButtonConfiguration.ButtonAcceptReload);
        }

        /// <summary>
        /// Both variants are hidden, so the caller does not need to know which one is currently
        /// visible.
        /// </summary>
        public static void HideLink()
        {
            Hide(LevelButtonConfiguration.ButtonLinkDisabled);
            Hide(LevelButtonConfiguration.ButtonLinkEnabled);
        }

        public static void ToggleLink()
        {
            // Hides the variant that no longer matches the state and shows the one that does. For
            // example, with link enabled the disabled button is hidden and the enabled one is
            // shown.
            Hide(LevelElementLinkService.IsEnabled() ? LevelButtonConfiguration.ButtonLinkDisabled : LevelButtonConfiguration.ButtonLinkEnabled);
            Show(!LevelElementLinkService.IsEnabled() ? LevelButtonConfiguration.ButtonLinkDisabled : LevelButtonConfiguration.ButtonLinkEnabled);        
        }

        public static void HideBinary()
        {
            Hide(LevelButtonConfiguration.ButtonBinaryDisabled);
            Hide(LevelButtonConfiguration.ButtonBinaryEnabled);
        }

        public static void ToggleBinary()
        {
            Hide(LevelElementModeService.IsBinary() ? LevelButtonConfiguration.ButtonBinaryDisabled : LevelButtonConfiguration.ButtonBinaryEnabled);
            Show(!LevelElementModeService.IsBinary() ? LevelButtonConfiguration.ButtonBinaryDisabled : LevelButtonConfiguration.ButtonBinaryEnabled);        
        }

        public static void HideUndo()
        {
            Hide(LevelButtonConfiguration.ButtonUndoDisabled);
            Hide(LevelButtonConfiguration.ButtonUndoEnabled);
        }

        public static void ToggleUndo()
        {
            // Undo counts as allowed if either the regular or the additional allowance permits it.
            var isUndoAllowed = LevelUndoService.IsUndoAllowed() || LevelUndoService.IsUndoAdditionalAllowed();
            // This uses HideInstant and ShowInstant rather than the Hide and Show used by the link
            // and binary toggles.
            HideInstant(isUndoAllowed ? LevelButtonConfiguration.ButtonUndoDisabled : LevelButtonConfiguration.ButtonUndoEnabled);
            ShowInstant(!isUndoAllowed ? LevelButtonConfiguration.ButtonUndoDisabled : LevelButtonConfiguration.ButtonUndoEnabled);        
        }
    }
}

/*
 * Turns the pending action from LevelSceneActionService into the next scene state, showing or
 * hiding buttons and queueing or clearing messages on the way. Every listed action except
 * Undefined calls ResetAction, which clears the action and the lock that SetAction sets, so a new
 * action can be taken. Requests that need confirmation or an advert swap the normal buttons for
 * accept and cancel buttons and return PreIdle. The accept actions restore buttons and return the
 * state that starts the next flow.
 */
using UnityEngine.SceneManagement;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço relacionado à execução das ações de cenas do jogo da memória.
    /// </summary>
    public static class LevelSceneActionExecutionService
    {
        /// <summary>
        /// Faz a atualização das ações pós execução de cada cena.
        /// </summary>
        public static LevelSceneState Update(LevelSceneState current)
        {
            switch (LevelSceneActionService.GetAction())
            {
                case LevelSceneAction.LinkEnable:
                    {
                        // The action is cleared before the branch, so both exits below leave it
                        // reset and unlocked.
                        LevelSceneActionService.ResetAction();

                        // When the link service reports the link as enabled, the flow goes
                        // straight to HintAdvertEnd and no button changes.
                        if (LevelElementLinkService.WasEnabled())
                        {
                            // executa cena de publicidade de dica caso solicitado de fato
                            return LevelSceneState.HintAdvertEnd;
                        }

                        // Hides the regular buttons so the hint prompt offers only accept and
                        // cancel; AcceptAdHint or Cancel shows reload and back again.
                        LevelButtonInitializerService.HideReload();
                        LevelButtonInitializerService.HideBack();
                        LevelButtonInitializerService.HideLink();
                        LevelButtonInitializerService.HideBinary();
                        LevelButtonInitializerService.HideUndo();

                        LevelButtonInitializerService.ShowAcceptAd();
                        LevelButtonInitializerService.ShowCancelAd();
                        LevelTextMessageService.Queue(LocalizationService.GetLocalizedText("Level.Ad.Hint"));

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.LinkDisable:
                    {
                        // Link is disabled first, then ToggleLink updates the link button to
                        // match.
                        LevelElementLinkService.Disable();

                        LevelButtonInitializerService.ToggleLink();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.AcceptAdHint:
                    {
                        // Shows buttons again and clears the hint prompt text queued by LinkEnable
                        // before the hint advert starts.
                        LevelButtonInitializerService.ShowReload();
                        LevelButtonInitializerService.ShowBack();
                        LevelButtonInitializerService.ToggleBinary();

                        LevelButtonInitializerService.HideCancelAd();
                        LevelButtonInitializerService.HideAcceptAd();
                        LevelTextMessageService.Clear();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.HintAdvertBegin;
                    }

                case LevelSceneAction.Cancel:
                    {
                        // Cancel answers the hint advert, undo advert and reload prompts alike, so
                        // the accept and cancel buttons of all three are hidden.
                        LevelButtonInitializerService.HideCancelAd();
                        LevelButtonInitializerService.HideCancelReload();
                        LevelButtonInitializerService.HideAcceptAd();
                        LevelButtonInitializerService.HideAcceptAdUndo();
                        LevelButtonInitializerService.HideAcceptReload();

                        LevelButtonInitializerService.ShowReload();
                        LevelButtonInitializerService.ShowBack();
                        LevelButtonInitializerService.ToggleLink();
                        LevelButtonInitializerService.ToggleBinary();
                        LevelTextMessageService.Clear();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.Reload:
                    {
                        // Reload only asks for confirmation here; the reload itself waits for
                        // AcceptReload.
                        LevelButtonInitializerService.HideReload();
                        LevelButtonInitializerService.HideBack();
                        LevelButtonInitializerService.HideLink();
                        LevelButtonInitializerService.HideBinary();
                        LevelButtonInitializerService.HideUndo();

                        LevelButtonInitializerService.ShowAcceptReload();
                        LevelButtonInitializerService.ShowCancelReload();
                        LevelTextMessageService.Queue(LocalizationService.GetLocalizedText("Level.Reload"));

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.AcceptReload:
                    {
                        // A confirmed reload ends the scene through the Finalize state.
                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.Finalize;
                    }

                case LevelSceneAction.BinaryDisable:
                    {
                        // Binary mode is switched off, then ToggleBinary updates its button;
                        // BinaryEnable mirrors this.
                        LevelElementModeService.Disable();

                        LevelButtonInitializerService.ToggleBinary();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.BinaryEnable:
                    {
                        LevelElementModeService.Enable();

                        LevelButtonInitializerService.ToggleBinary();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.Back:
                    {
                        LevelSceneActionService.ResetAction();

                        // The menu scene is requested and the given state is returned unchanged,
                        // so this scene's state machine does not advance.
                        SceneManager.LoadScene("MenuScene");

                        return current;
                    }

                case LevelSceneAction.Undo:
                    {
                        LevelSceneActionService.ResetAction();

                        // A free undo goes straight to UndoBegin with no prompt.
                        if (LevelUndoService.IsUndoAllowed())
                        {
                            return LevelSceneState.UndoBegin;
                        }

                        // When no free undo is left, an advert offer and its message appear only
                        // if additional undos are allowed.
                        if (LevelUndoService.IsUndoAdditionalAllowed())
                        {
                            LevelButtonInitializerService.HideReload();
                            LevelButtonInitializerService.HideBack();
                            LevelButtonInitializerService.HideLink();
                            LevelButtonInitializerService.HideBinary();
                            LevelButtonInitializerService.HideUndo();

                            LevelButtonInitializerService.ShowAcceptAdUndo();
                            LevelButtonInitializerService.ShowCancelAd();

                            var text = LocalizationService.GetLocalizedText("Level.Ad.Undo");
                            // The localized text is a format string whose first placeholder takes
                            // the additional undo count, e.g. a count of 3 puts 3 there.
                            LevelTextMessageService.Queue(string.Format(text, LevelUndoService.AdditionalUndoCount));
                        }

                        // PreIdle is returned whether or not the offer was shown, so with neither
                        // free nor additional undos the request changes nothing on screen.
                        return LevelSceneState.PreIdle;
                    }

                case LevelSceneAction.AcceptAdUndo:
                    {
                        // Restores the regular buttons and clears the undo offer text before the
                        // undo advert begins.
                        LevelButtonInitializerService.ShowReload();
                        LevelButtonInitializerService.ShowBack();
                        LevelButtonInitializerService.ToggleBinary();
                        LevelButtonInitializerService.ToggleLink();

                        LevelButtonInitializerService.HideCancelAd();
                        LevelButtonInitializerService.HideAcceptAdUndo();
                        LevelTextMessageService.Clear();

                        LevelSceneActionService.ResetAction();

                        return LevelSceneState.UndoAdvertBegin;
                    }

                // These cases do not call ResetAction, so any action not listed above keeps its
                // value and its lock.
                case LevelSceneAction.Undefined:
                default:
                    return LevelSceneState.PreIdle;
            }
        }
    }
}

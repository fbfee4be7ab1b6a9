/*
 * Runs the promotion screen as a state machine. The constructor registers one handler per
 * PromotionSceneState, and each handler takes the current state and returns the next one, or its
 * argument to stay put. The flow goes Undefined, Initialize, Idle, Deinitialize, End. Idle waits
 * for a button action from PromotionActionService, then the choice is logged and the buttons are
 * hidden. Deinitialize waits for the hide animations, and End loads ReloadScene.
 */
using System.Linq;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Promotion.Enumerations;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Promotion.Services
{
    public sealed class PromotionStateService : AbstractStateService<PromotionSceneState>
    {
        public PromotionStateService()
        {
            Register(PromotionSceneState.Undefined,
                                    ProcessUndefined);

            Register(PromotionSceneState.Initialize,
                                    ProcessInitialize);

            Register(PromotionSceneState.Idle,
                                    ProcessIdle);

            Register(PromotionSceneState.Deinitialize,
                                    ProcessDeinitialize);

            Register(PromotionSceneState.End,
                                    ProcessEnd);
        }

        private PromotionSceneState ProcessUndefined(PromotionSceneState state)
        {
            return PromotionSceneState.Initialize;
        }

        private PromotionSceneState ProcessInitialize(PromotionSceneState state)
        {
            PromotionButtonService.ShowButtons();

            AnalyticsService.Instance().LogEvent("promotion_begin");

            return PromotionSceneState.Idle;
        }

        /// <summary>
        /// Any action other than Undefined ends the wait. Accept resets the action before logging,
        /// so the Cancel check that follows reads Undefined and only one event is logged per tap.
        /// </summary>
        private PromotionSceneState ProcessIdle(PromotionSceneState state)
        {
            if (PromotionActionService.GetAction() == PromotionSceneAction.Undefined)
            {
                return state;
            }

            if (PromotionActionService.GetAction() == PromotionSceneAction.Accept)
            {
                PromotionActionService.ResetAction();

                AnalyticsService.Instance().LogEvent("promotion_accept");

                PromotionLinkService.OpenMarket();
            }

            if (PromotionActionService.GetAction() == PromotionSceneAction.Cancel)
            {
                PromotionActionService.ResetAction();

                AnalyticsService.Instance().LogEvent("promotion_cancel");
            }

            PromotionButtonService.HideButtons();

            return PromotionSceneState.Deinitialize;
        }

        private PromotionSceneState ProcessDeinitialize(PromotionSceneState state)
        {
            // Stays in Deinitialize while any object returned by PromotionButtonQueryService still
            // has a DisappearComponent, so the scene is left only after the hide animations
            // finish.
            var areAnyComponents = PromotionButtonQueryService.GetAll<Common.Components.DisappearComponent>().Any();

            return areAnyComponents ? PromotionSceneState.Deinitialize : PromotionSceneState.End;
        }

        private PromotionSceneState ProcessEnd(PromotionSceneState state)
        {
            // Returning the same state keeps the machine in End, so this call repeats on each
            // further update until the scene is replaced.
            SceneManager.LoadScene("ReloadScene");

            return state;
        }
    }
}

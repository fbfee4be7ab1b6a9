/*
 * Runs the promotion scene. Awake decides whether the promotion should appear, and if so creates a
 * PromotionStateService that Update advances each frame. Start logs the screen and a scene event
 * through AnalyticsService.
 */
namespace Assets.Scripts.Promotion.Components
{
    using Services;

    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class PromotionManagerComponent : MonoBehaviour
    {
        private PromotionStateService stateService;

        public void Awake()
        {
            this.InitializeScene();
        }

        public void Start()
        {
            Common.Services.AnalyticsService.Instance().LogScreen("Promotion", this.GetType().Name);
            Common.Services.AnalyticsService.Instance().LogEvent(Common.Constants.EventNames.ScenePromotion);
        }

        public void Update()
        {
            if(this.stateService != null)
            {
                this.stateService.Update();
            }
        }

        private void InitializeScene()
        {
            if(PromotionFlowService.DoShowPromotion() == true)
            {
                // The presented flag is set before the screen is used, so the promotion is not
                // offered again even if the user leaves without choosing.
                PromotionFlowService.WasPromotionPresented = true;

                this.stateService = new PromotionStateService();
            }
            else
            {
                // When the promotion is skipped, stateService stays null and Update does nothing
                // while the other scene loads.
                SceneManager.LoadScene("ReloadScene");
            }
        }
    }
}

/*
 * Entry point of the rating scene. Awake decides whether the dialog appears: it either creates the
 * rating state machine or sends the player on to PromotionScene. Update then advances that machine
 * once per frame, and Start logs the screen and a scene event.
 */
using Assets.Scripts.Rating.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Rating.Components
{
    public class RatingManagerComponent : MonoBehaviour
    {
        private RatingSceneStateService stateService;

        public void Awake()
        {
            InitializeScene();
        }

        public void Start()
        {
            AnalyticsService.Instance().LogScreen("Rating", GetType().Name);

            AnalyticsService.Instance().LogEvent("scene_rating");
        }

        public void Update()
        {
            stateService?.Update();
        }

        private void InitializeScene()
        {
            if (RatingFlowService.DoShowRating())
            {
                // Marked as presented as soon as the dialog is chosen, so DoShowRating returns
                // false on later visits even if the player leaves without answering.
                RatingFlowService.WasRatingPresented = true;

                stateService = new RatingSceneStateService();
            }
            else
            {
                // stateService stays null on this path, so Update does nothing until the scene
                // change takes effect.
                SceneManager.LoadScene("PromotionScene");
            }
        }
    }
}

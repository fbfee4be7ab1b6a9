/*
 * Drives rewarded ads from the status kept by LevelAdvertService and moves one request across
 * frames. A Queued request is checked for readiness and is either failed or marked Started. On a
 * later frame a Started request is marked awaiting and shown in the zone for the requested action.
 * The show callback then reports finished, skipped or failed back to the service. Nothing happens
 * on platforms where ads are unsupported.
 */
namespace Assets.Scripts.Level.Components
{
    using Services;
    using UnityEngine;
    using UnityEngine.Advertisements;

    /* Monobehaviours */

    public class LevelAdvertComponent : MonoBehaviour
    {
        /* Constants */

        private const string AdvertGameId = "YOUR_UNITY_ADS_GAME_ID";
        private const string AdvertHintZoneId = "rewardedHint";
        private const string AdvertUndoZoneId = "rewardedUndo";

        /* Constructor */

        public LevelAdvertComponent()
        {
        }

        /* Events */

        public void Awake()
        {
            Advertisement.debugMode = false;
        }

        public void Start()
        {
            if (Advertisement.isSupported)
                Advertisement.Initialize(AdvertGameId, false);
        }

        public void Update()
        {
            if (!Advertisement.isSupported) return;

            // Check instance
            var status = LevelAdvertService.GetStatus();
            // Any other status means there is no work this frame.
            if (status != Enumerations.LevelAdStatus.Queued && status != Enumerations.LevelAdStatus.Started) return;

            // Process
            if (LevelAdvertService.GetStatus() == Enumerations.LevelAdStatus.Queued)
            {
                // Queueing and showing take separate frames because each branch returns.
                QueueAd();
                return;
            }

            if (LevelAdvertService.GetStatus() == Enumerations.LevelAdStatus.Started)
            {
                StartAd();
                return;
            }
        }

        /* Ads */

        private void QueueAd()
        {
            // An ad that is not ready fails the request at once rather than waiting for it to
            // load.
            if (!Advertisement.IsReady())
            {
                LevelAdvertService.Fail();
                return;
            }

            LevelAdvertService.Start();
        }

        private void StartAd()
        {
            // The request is marked awaiting before the ad is shown, so the next Update no longer
            // sees Started and cannot show the ad a second time.
            LevelAdvertService.Await();

            var options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            switch (LevelAdvertService.GetAction())
            {
                case Enumerations.LevelAdAction.Hint:
                    Advertisement.Show(AdvertHintZoneId, options);
                    break;

                case Enumerations.LevelAdAction.Undo:
                    Advertisement.Show(AdvertUndoZoneId, options);
                    break;

                // Every action other than Undo uses the hint zone.
                default:
                    Advertisement.Show(AdvertHintZoneId, options);
                    break;
            }
        }

        /* Handler */

        private void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    LevelAdvertService.Finish();
                    break;

                case ShowResult.Skipped:
                    LevelAdvertService.Skip();
                    break;

                case ShowResult.Failed:
                    LevelAdvertService.Fail();
                    break;
            }
        }
    }
}

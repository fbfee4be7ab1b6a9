/*
 * Runs a scene-specific test scenario through TestService. Start builds the service with the scene
 * name the subclass supplies. Each Update then, while a testing scenario is active, maps the
 * scenario number to a boot-time or frame-rate check and calls OnTestCompleted when that check
 * returns true.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public abstract class AbstractTestComponent : MonoBehaviour
    {
        protected TestService TestService;

        protected abstract string Scene { get; }

        protected abstract void OnTestCompleted();

        public void Start()
        {
            TestService = new TestService(Scene);
            TestService.Log("Start.");
        }

        public void Update()
        {
            // Update relies on Start having already created TestService.
            if (!TestService.IsTestingScenario()) return;

            var normalFlow = false;
            switch ((TestScenario)TestService.GetScenarioNumber())
            {
                case TestScenario.BootTime:
                    normalFlow = TestService.CheckBootTime();
                    break;
                case TestScenario.FrameRateOneSecond:
                    normalFlow = TestService.CheckFramerate(1);
                    break;
                case TestScenario.FrameRateThreeSecond:
                    normalFlow = TestService.CheckFramerate(3);
                    break;
                // A scenario number with no check counts as completed at once, and OnTestCompleted
                // is called on every such frame.
                default:
                    normalFlow = true;
                    break;
            }

            if (normalFlow) OnTestCompleted();
        }
    }
}

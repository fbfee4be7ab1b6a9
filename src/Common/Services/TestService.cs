/*
 * Wraps the Firebase Test Lab manager to report timing and completion for one scene. The manager
 * is static and is created on the first construction, so all instances share it. Each instance
 * keeps its own start time and scene name, and both appear in every logged line.
 */
namespace Assets.Scripts.Common.Services
{
    using Firebase.TestLab;
    using UnityEngine;


    public class TestService
    {
        /* Variables */

        private static TestLabManager manager;
        private readonly float startTime;
        private readonly string scene;

        /* Constructor */

        public TestService(string scene)
        {
            if (manager == null)
                manager = TestLabManager.Instantiate();

            startTime = Time.time;
            this.scene = scene;
        }

        /* Public */

        public bool IsTestingScenario()
        {
            return
                manager.IsTestingScenario;
        }

        public int GetScenarioNumber()
        {
            return
                manager.ScenarioNumber;
        }

        /* Boot */

        public bool CheckBootTime()
        {
            return
                true;
        }

        /* Framerate */

        public bool CheckFramerate(float afterTime)
        {
            // Returns false until more than afterTime seconds have passed since construction. For
            // example, an instance created at 2 s with afterTime 10 returns true only after 12 s,
            // and every later call logs again. Time.frameCount is the total since the app started.
            if (!(Time.time > startTime + afterTime))
                return
                    false;

            Log($"Number frames after {afterTime} seconds: {Time.frameCount}");
            return
                true;
        }

        /* Step */

        public void StepCompleted()
        {
            Log($"Step completed: {Time.realtimeSinceStartup}");
        }

        /* Test */

        public void TestCompleted()
        {
            Log($"Test completed: {Time.realtimeSinceStartup}");
            manager.NotifyHarnessTestIsComplete();
        }

        /* Log */

        public void Log(string message)
        {
            manager.LogToResults($"[BS] {scene}, Scenario: {manager.ScenarioNumber} - {message}\n");
        }
    }
}

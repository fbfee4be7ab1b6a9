// Stand-in for Firebase Test Lab's TestLabManager (game loop testing): the scenario is the one the
// host was launched with (as Test Lab's launch intent carries it), results are printed (only under
// a scenario), and completing the test ends the run as the harness does.
namespace Firebase.TestLab
{
    using UnityEngine;

    public class TestLabManager
    {
        /// <summary>Stand-in only: the scenario the host was launched with (--scenario N); 0 is none.</summary>
        public static int LaunchScenario { get; set; }

        private TestLabManager()
        {
        }

        public bool IsTestingScenario
        {
            get { return ScenarioNumber > 0; }
        }

        public int ScenarioNumber
        {
            get { return LaunchScenario; }
        }

        public static TestLabManager Instantiate()
        {
            return new TestLabManager();
        }

        public void LogToResults(string text)
        {
            // The results file comes with the scenario's launch intent: without one nothing is written.
            if (!IsTestingScenario) return;
            Host.Print($"Test Lab: {text?.TrimEnd('\r', '\n')}");
        }

        public void NotifyHarnessTestIsComplete()
        {
            Host.Print($"Test Lab: scenario {ScenarioNumber} test complete");
            Application.Quit();
        }
    }
}

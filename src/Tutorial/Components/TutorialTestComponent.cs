/*
 * Test driver for the tutorial: it gives the base class the scene name Tutorial. When the test
 * completes, it reports the step to TestService and then loads the menu scene.
 */
using Assets.Scripts.Common.Components;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Tutorial.Components
{
    public class TutorialTestComponent : AbstractTestComponent
    {
        protected override string Scene
        {
            get
            {
                return "Tutorial";
            }
        }

        protected override void OnTestCompleted()
        {
            TestService.StepCompleted();
            SceneManager.LoadScene("MenuScene");
        }
    }
}

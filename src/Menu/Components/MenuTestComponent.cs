/*
 * Test driver for the Menu scene. When a test completes, it marks the step as done and loads
 * ReloadScene.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Level.Services;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Menu.Components
{
    public class MenuTestComponent : AbstractTestComponent
    {
        protected override string Scene
        {
            get { return "Menu"; }
        }

        protected override void OnTestCompleted()
        {
            TestService.StepCompleted();
            SceneManager.LoadScene("ReloadScene");
        }
    }
}

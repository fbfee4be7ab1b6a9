/*
 * Test hook for the reload scene: when the test completes, it records the step in TestService and
 * loads LevelScene.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Reload.Components
{
  public class ReloadTestComponent : AbstractTestComponent
  {
    protected override string Scene { get { return "Reload"; } }

    protected override void OnTestCompleted()
    {
      TestService.StepCompleted();
      SceneManager.LoadScene("LevelScene");
    }
  }
}

/*
 * Score scene button. Touching it adds one ShrinkComponent, and the null check keeps repeated
 * touches from stacking more. Releasing it loads MenuScene for Back or RatingScene for Play; other
 * actions load nothing.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Score.Enumeration;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Score.Components
{
  public class ScoreButtonComponent : AbstractButtonComponent
  {
    public ScoreSceneAction Action;

    protected override void HandleOnTouchStart()
    {
      if (gameObject.GetComponent<ShrinkComponent>() == null)
      {
        gameObject.AddComponent<ShrinkComponent>();
      }
    }

    protected override void HandleOnTouchEnd()
    {
      if (Action == ScoreSceneAction.Back)
      {
        SceneManager.LoadScene("MenuScene");
      }

      if (Action == ScoreSceneAction.Play)
      {
        SceneManager.LoadScene("RatingScene");
      }
    }
  }
}

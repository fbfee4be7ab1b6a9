/*
 * Placement settings for the score scene buttons. Each getter reads a screen corner or edge anew
 * and returns a new configuration whose Name repeats the prefab path.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Score.Constants
{
  public static class ScoreButtonConfiguations
  {
    public static InitializationConfiguration ButtonBack
    {
      get
      {
        var leftBottom = ScreenService.GetLeftBottom();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(leftBottom.x + 1.0f, leftBottom.y + 1.0f),
          Delay = 0.0f,
          Prefab = "prefabs/score/buttons/button_back",
          Name = "prefabs/score/buttons/button_back",
        };

        return result;
      }
    }

    public static InitializationConfiguration ButtonPlay
    {
      get
      {
        var rightBottom = ScreenService.GetRightBottom();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(rightBottom.x - 1.0f, rightBottom.y + 1.0f),
          Delay = 0.0f,
          Prefab = "prefabs/score/buttons/button_play",
          Name = "prefabs/score/buttons/button_play",
        };

        return result;
      }
    }

    public static InitializationConfiguration ButtonShare
    {
      get
      {
        var center = ScreenService.GetCenterBottom();
        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y + 1.6f),
          Delay = 0.5f,
          Prefab = "prefabs/score/buttons/button_share",
          Name = "prefabs/score/buttons/button_share",
        };

        return result;
      }
    }
  }
}

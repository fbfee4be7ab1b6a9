/*
 * Placement settings for the four score rows, each built anew from the current screen center with
 * Name equal to the prefab path. The rows form a column 1.4 units apart, at 1.6, 0.2, -1.2 and
 * -2.6 relative to the center, and their delays rise by 0.1 from top to bottom so they are
 * staggered.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Score.Constants
{
  public static class ScoreElementConfigurations
  {
    public static InitializationConfiguration Points
    {
      get
      {
        var center = ScreenService.GetCenter();

        // Points is the top row, with the shortest delay of 0.1.
        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y + 1.6f),
          Delay = 0.1f,
          Prefab = "prefabs/score/score_points",
          Name = "prefabs/score/score_points",
        };

        return result;
      }
    }

    public static InitializationConfiguration Moves
    {
      get
      {
        var center = ScreenService.GetCenter();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y + 0.2f),
          Delay = 0.2f,
          Prefab = "prefabs/score/score_moves",
          Name = "prefabs/score/score_moves",
        };

        return result;
      }
    }

    public static InitializationConfiguration Combos
    {
      get
      {
        var center = ScreenService.GetCenter();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y - 1.2f),
          Delay = 0.3f,
          Prefab = "prefabs/score/score_combos",
          Name = "prefabs/score/score_combos",
        };

        return result;
      }
    }

    public static InitializationConfiguration Elements
    {
      get
      {
        var center = ScreenService.GetCenter();

        // Elements is the bottom row and the last to start, at 0.4.
        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y - 2.6f),
          Delay = 0.4f,
          Prefab = "prefabs/score/score_elements",
          Name = "prefabs/score/score_elements",
        };

        return result;
      }
    }
  }
}

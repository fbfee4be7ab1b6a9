/*
 * Builds the placement settings for the reload scene's difficulty buttons and back button. Each
 * getter reads the screen position anew and returns a new InitializationConfiguration, with Name
 * set to the same path as Prefab. The three difficulty buttons form a column at the screen center,
 * and their Delay values of 0, 0.1 and 0.2 stagger them from top to bottom.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Reload.Constants
{
  public class ReloadButtonConfiguration
  {
    public static InitializationConfiguration ButtonEasy
    {
      get
      {
        var center = ScreenService.GetCenter();

        // Easy sits 3 units above the center, Medium on it and Hard 3 units below.
        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y + 3.0f),
          Delay = 0.0f,
          Prefab = ReloadButtonPrefabs.ButtonDifficultyEasy,
          Name = ReloadButtonPrefabs.ButtonDifficultyEasy,
        };

        return result;
      }
    }

    public static InitializationConfiguration ButtonMedium
    {
      get
      {
        var center = ScreenService.GetCenter();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y),
          Delay = 0.1f,
          Prefab = ReloadButtonPrefabs.ButtonDifficultyMedium,
          Name = ReloadButtonPrefabs.ButtonDifficultyMedium,
        };

        return result;
      }
    }

    public static InitializationConfiguration ButtonHard
    {
      get
      {
        var center = ScreenService.GetCenter();

        var result = new InitializationConfiguration
        {
          Position = new Vector3(center.x, center.y - 3.0f),
          Delay = 0.2f,
          Prefab = ReloadButtonPrefabs.ButtonDifficultyHard,
          Name = ReloadButtonPrefabs.ButtonDifficultyHard,
        };

        return result;
      }
    }

    public static InitializationConfiguration ButtonBack
    {
      get
      {
        var leftBottom = ScreenService.GetLeftBottom();

        // Offset by one unit on both axes from the lower-left corner, with no delay.
        var result = new InitializationConfiguration
        {
          Position = new Vector3(leftBottom.x + 1.0f, leftBottom.y + 1.0f),
          Delay = 0.0f,
          Prefab = ReloadButtonPrefabs.ButtonBack,
          Name = ReloadButtonPrefabs.ButtonBack,
        };

        return result;
      }
    }
  }
}

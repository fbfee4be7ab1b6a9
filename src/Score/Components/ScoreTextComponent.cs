/*
 * Counts a score label up from 0 to one figure of the last game, chosen by Type, in steps of 100
 * each time the delay service is ready.
 */
using System;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Score.Enumeration;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Score.Components
{
  public class ScoreTextComponent : AbstractSafeComponent
  {
    public ScoreType Type;

    private readonly int step = 100;

    private int current;
    private DelayService delayService;
    private int max;
    private Text scoreText;

    public override void SafeAwake()
    {
      delayService = new DelayService(0.01f);
    }


    public override void SafeStart()
    {
      var game = GameDataService.GetLastGame();

      switch (Type)
      {
        case ScoreType.Points:
          // A missing value counts as 0, as does a Type outside these four cases, which leaves the
          // label at "0".
          max = game.Score ?? 0;
          break;
        case ScoreType.Moves:
          max = game.Moves ?? 0;
          break;
        case ScoreType.Combos:
          max = game.Combos ?? 0;
          break;
        case ScoreType.Elements:
          max = game.MaxElements ?? 0;
          break;
      }

      scoreText = GetComponent<Text>();
      scoreText.text = "0";
    }

    public override void SafeUpdate()
    {
      if (!delayService.IsReady())
      {
        return;
      }

      if (current == max)
      {
        return;
      }

      // Steps stop short of overshooting. For max 250 the label shows 100, then 200, then jumps to
      // 250 because 300 is not below it.
      if (current < max && current + step < max)
      {
        current += step;
      }
      else if (current < max)
      {
        current = max;
      }

      scoreText.text = current.ToString();
    }
  }
}

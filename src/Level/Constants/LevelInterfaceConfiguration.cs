/*
 * Builds placement settings for the level's two score displays, one 4 units left and one 4 units
 * right of the screen's top center, both 0.5 below it. Each property reads
 * ScreenService.GetCenterTop on every access, so the position follows the current screen. Each
 * access also returns a new object, and that object uses the prefab path as its name.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Level.Constants
{
    public static class LevelInterfaceConfiguration
    {
        public static InitializationConfiguration InterfaceScoreCurrent
        {
            get
            {
                var position = ScreenService.GetCenterTop();
                // Worked example: with the top center at (0, 5), the current score is placed at
                // (-4, 4.5). The max score in the next property lands at (4, 4.5).
                var result = new InitializationConfiguration
                    {
                         Position = new UnityEngine.Vector3(position.x - 4f, position.y - 0.5f),
                         Delay = 0f,
                         Prefab = "prefabs/level/interface/button_score_current",
                         Name = "prefabs/level/interface/button_score_current"
                    };
                return result;
            }
        }

        public static InitializationConfiguration InterfaceScoreMax
        {
            get
            {
                var position = ScreenService.GetCenterTop();
                var result = new InitializationConfiguration
                    {
                         Position = new UnityEngine.Vector3(position.x + 4f, position.y - 0.5f),
                         Delay = 0f,
                         Prefab = "prefabs/level/interface/button_score_max",
                         Name = "prefabs/level/interface/button_score_max"
                    };
                return result;
            }
        }
    }
}

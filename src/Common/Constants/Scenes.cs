/*
 * String constants naming the game's scenes, one per scene. Each value is identical to its
 * constant's name.
 */
namespace Assets.Scripts.Common.Constants
{
    public class Scenes
    {
        public const string TutorialScene = "TutorialScene";

        public const string MenuScene = "MenuScene";

        public const string LevelScene = "LevelScene";

        public const string ScoreScene = "ScoreScene";

        public const string RatingScene = "RatingScene";

        public const string PromotionScene = "PromotionScene";

        public const string ReloadScene = "ReloadScene";
    }
}

/*
 * Prefab paths for the reload scene buttons; ReloadButtonConfiguration uses each one as both the
 * prefab to load and the instance name.
 */
namespace Assets.Scripts.Reload.Constants
{
  public class ReloadButtonPrefabs
  {
    public const string ButtonDifficultyEasy = "prefabs/reload/buttons/button_difficulty_easy";
    public const string ButtonDifficultyHard = "prefabs/reload/buttons/button_difficulty_hard";
    public const string ButtonDifficultyMedium = "prefabs/reload/buttons/button_difficulty_medium";
    public const string ButtonBack = "prefabs/reload/buttons/button_back";
  }
}

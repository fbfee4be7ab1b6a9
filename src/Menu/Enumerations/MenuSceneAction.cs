/*
 * Menu button actions numbered 0 to 10. Undefined, 0, is the value an unset action field holds.
 */
namespace Assets.Scripts.Menu.Enumerations
{
    /// <summary>
    /// Menu scene button actions.
    /// </summary>
    public enum MenuSceneAction
    {
        Undefined = 0,

        Play = 1,

        Tutorial = 2,

        PlayEnable = 3,

        PlayDisable = 4,

        PlayAchievements = 5,

        PlayLeaderboards = 6,

        SoundEnable = 7,

        SoundDisable = 8,

        MusicEnable = 9,

        MusicDisable = 10
    }
}

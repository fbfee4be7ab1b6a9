/*
 * Holds one process-wide SoundType in a static field: SetSound overwrites it, GetSound reads it,
 * and Clear resets it to Undefined.
 */
namespace Assets.Scripts.Common.Services
{
    using Enumerations;

    public static class SoundService
    {
        /* Variables */

        private static SoundType selectedSound;

        /* Public */

        public static void SetSound(SoundType sound)
        {
            selectedSound =
                sound;
        }

        public static SoundType GetSound()
        {
            return
                selectedSound;
        }

        public static void Clear()
        {
            selectedSound =
                SoundType.Undefined;
        }
    }
}

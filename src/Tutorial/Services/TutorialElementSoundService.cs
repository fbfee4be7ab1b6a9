/*
 * Holds the number produced by the most recent merge, which TutorialElementSolutionService.Update
 * sets; it starts as Undefined and Clear sets it back.
 */
using Assets.Scripts.Common.Enumerations;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementSoundService
    {
        private static ObjectNumber selectedSound = ObjectNumber.Undefined;

        public static void SetSound(ObjectNumber sound)
        {
            selectedSound = sound;
        }

        public static ObjectNumber GetSound()
        {
            return selectedSound;
        }

        public static void Clear()
        {
            selectedSound = ObjectNumber.Undefined;
        }
    }
}

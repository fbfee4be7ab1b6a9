/*
 * Stores one static binary-mode flag, which starts false. SetIsBinary, Enable and Disable only
 * write that flag and have no other side effects.
 */
using Assets.Scripts.Level.Components;
using UnityEngine;
using Assets.Scripts.Common.Enumerations;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementModeService
    {
        private static bool isBinary;

        public static bool IsBinary()
        {
            return isBinary;
        }

        public static void SetIsBinary(bool value)
        {
            isBinary = value;
        }

        public static void Disable()
        {
            isBinary = false;
        }

        public static void Enable()
        {
            isBinary = true;
        }
    }
}

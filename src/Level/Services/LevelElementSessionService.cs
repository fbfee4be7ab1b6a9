/*
 * Holds one static session id. Initialize makes a new Guid, Set restores a given one, and Get
 * creates one on first use while the field still has its default value.
 */
using System;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementSessionService
    {
        private static Guid currentSessionId;

        public static void Initialize()
        {
            currentSessionId = Guid.NewGuid();
        }

        public static void Set(Guid id)
        {
            currentSessionId = id;
        }

        public static Guid Get()
        {
            if (currentSessionId == Guid.Empty)
            {
                Initialize();
            }

            return currentSessionId;
        }
    }
}

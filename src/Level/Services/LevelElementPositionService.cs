/*
 * Sets up the level grid geometry by configuring AbstractPositionService with the MaxX by MaxY
 * size, the two 4 arguments and centre alignment. Instance lazily creates one shared object,
 * though callers such as the movement and seed services build their own.
 */
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementPositionService : AbstractPositionService
    {
        private static LevelElementPositionService instance;

        public static LevelElementPositionService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LevelElementPositionService();
                }

                return instance;
            }
        }

        public LevelElementPositionService() : base(LevelConstants.MaxX, LevelConstants.MaxY, 
                                                    4, 4, 
                                                    ObjectAlignment.Center)
        {
        }
    }
}

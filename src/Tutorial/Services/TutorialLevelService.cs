/*
 * Supplies the current tutorial level. While the stored value is still Undefined it becomes
 * Tutorial01, and the value lives in a static field shared by all callers.
 */
using Assets.Scripts.Tutorial.Enumerations;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialLevelService
    {
        #region Variable

        private static TutorialSceneLevel tutorialLevel;

        #endregion
        #region Property

        public static TutorialSceneLevel Get()
        {
            if (tutorialLevel == TutorialSceneLevel.Undefined)
            {
                tutorialLevel = TutorialSceneLevel.Tutorial01;
            }

            return tutorialLevel;
        }

        #endregion
    }
}

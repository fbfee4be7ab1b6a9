/*
 * Counts joins: TutorialElementSolutionService.Update increments it, SeedStep seeds nothing while
 * it is zero, and Clear resets it.
 */
namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementStepService
    {
        private static int count;

        public static void Clear()
        {
            count = 0;
        }

        public static void Increment()
        {
            count++;
        }

        public static void Decrement()
        {
            count--;
        }
        public static int GetJoinCount()
        {
            return count;
        }
    }
}

/*
 * Fixes the base position settings used by every tutorial service, so placement and grid lookups
 * agree.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Tutorial.Services
{
    public class TutorialElementPositionService : AbstractPositionService
    {
        public TutorialElementPositionService()
            : base(4, 4, 2, 2, ObjectAlignment.Center)
        {
        }
    }
}

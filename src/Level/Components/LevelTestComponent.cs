/*
 * A level-scene test hook that supplies the scene name "Level" and reports completion through the
 * base class's TestService member.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Components;
    using Common.Services;

    public class LevelTestComponent : AbstractTestComponent
    {
        protected override string Scene => "Level";

        protected override void OnTestCompleted()
        {
            TestService.TestCompleted();
        }
    }
}

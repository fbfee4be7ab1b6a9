/*
 * Binds the shared test flow to the Bootstrap scene and does nothing when a scenario completes.
 */
using Assets.Scripts.Common.Components;

namespace Assets.Scripts.Bootstrap.Components
{
    public class BootstrapTestComponent : AbstractTestComponent
    {
        protected override string Scene => "Bootstrap";

        protected override void OnTestCompleted() { }
    }
}

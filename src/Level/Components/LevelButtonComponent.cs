/*
 * A level-scene button that plays a shrink effect when pressed and, on release, posts its
 * configured scene action for other code to handle.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Components;
    using Common.Services;
    using Enumerations;
    using Services;

    /* Monobehaviours */

    public class LevelButtonComponent : AbstractButtonComponent
    {
        /* Variables */

        public LevelSceneAction Action;

        /* Events */

        protected override void HandleOnTouchStart()
        {
            // This guard stops repeated touches from stacking ShrinkComponents while one is still
            // present.
            if (gameObject.GetComponent<ShrinkComponent>() != null)
                return;

            // Notice
            FpsService.SetMaximum();

            // Add
            gameObject.AddComponent<ShrinkComponent>();
        }

        protected override void HandleOnTouchEnd()
        {
            // With an Undefined action, the button only animates.
            if (Action == LevelSceneAction.Undefined)
                return;

            LevelSceneActionService.SetAction(Action);
        }
    }
}

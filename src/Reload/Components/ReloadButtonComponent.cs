/*
 * Reload-scene button. Pressing adds a shrink effect once, and releasing passes the button's
 * configured ReloadSceneAction to ReloadSceneActionService unless it is Undefined.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Reload.Enumerations;
using Assets.Scripts.Reload.Services;

namespace Assets.Scripts.Reload.Components
{
    public class ReloadButtonComponent : Common.Components.AbstractButtonComponent
    {
        public ReloadSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            if (gameObject.GetComponent<ShrinkComponent>() == null)
            {
                gameObject.AddComponent<ShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            // Undefined marks a button with no action, so releasing it records nothing.
            if (Action != ReloadSceneAction.Undefined)
            {
                ReloadSceneActionService.SetAction(Action);
            }
        }
    }
}

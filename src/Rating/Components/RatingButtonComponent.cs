/*
 * Button for the rating dialog. Pressing adds a shrink effect, and releasing reports the button's
 * configured RatingSceneAction to RatingSceneActionService, where the rating state machine reads
 * it.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Rating.Enumerations;
using Assets.Scripts.Rating.Services;

namespace Assets.Scripts.Rating.Components
{
    public class RatingButtonComponent : Common.Components.AbstractButtonComponent
    {
        public RatingSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            // Checked first so repeated presses don't stack several ShrinkComponent instances.
            if (gameObject.GetComponent<Common.Components.ShrinkComponent>() == null)
            {
                gameObject.AddComponent<Common.Components.ShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            if (Action != RatingSceneAction.Undefined)
            {
                RatingSceneActionService.SetAction(Action);
            }
        }
    }
}

/*
 * A promotion-screen button that adds a ShrinkComponent when touched and, on release, records its
 * configured Action with PromotionActionService.
 */
namespace Assets.Scripts.Promotion.Components
{
    using Assets.Scripts.Common.Components;

    using Enumerations;

    using Services;

    public class PromotionButtonComponent : AbstractButtonComponent
    {
        public PromotionSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            // The check keeps repeated touch starts from stacking several ShrinkComponents on one
            // object.
            if(gameObject.GetComponent<ShrinkComponent>() == null)
            {
                gameObject.AddComponent<ShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            // A button left at Undefined records nothing; otherwise the lock in
            // PromotionActionService lets only the first recorded action count.
            if(Action != PromotionSceneAction.Undefined)
            {
                PromotionActionService.SetAction(this.Action);
            }
        }
    }
}

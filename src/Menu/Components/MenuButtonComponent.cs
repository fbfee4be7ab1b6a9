/*
 * Menu button that adds a ShrinkComponent when a touch starts, unless one is already present. When
 * the touch ends, it posts its Action to MenuSceneActionService unless the Action is Undefined.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Menu.Enumerations;
using Assets.Scripts.Menu.Services;

namespace Assets.Scripts.Menu.Components
{
    public class MenuButtonComponent : AbstractButtonComponent
    {
        /// <summary>
        /// Set on the component in the editor. Leaving it Undefined makes the button post nothing.
        /// </summary>
        public MenuSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            if (gameObject.GetComponent<ShrinkComponent>() == null)
            {
                gameObject.AddComponent<ShrinkComponent>();
            }
        }
        
        protected override void HandleOnTouchEnd()
        {
            if (Action != MenuSceneAction.Undefined)
            {
                MenuSceneActionService.SetAction(Action);
            }
        }
    }
}

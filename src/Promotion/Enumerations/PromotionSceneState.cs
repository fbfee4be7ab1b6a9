/*
 * Promotion scene states numbered 0 to 4. Undefined, 0, is an unset field's value.
 */
namespace Assets.Scripts.Promotion.Enumerations
{
    /// <summary>
    /// Promotion scene states.
    /// </summary>
    public enum PromotionSceneState
    {
        Undefined = 0,

        Initialize = 1,

        Idle = 2,

        Deinitialize = 3,

        End = 4
    }
}

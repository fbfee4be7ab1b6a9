namespace Assets.Scripts.Promotion.Enumerations
{
    /// <summary>
    /// Promotion scene button actions.
    /// </summary>
    public enum PromotionSceneAction
    {
        Undefined = 0,

        Accept = 1,

        Cancel = 2
    }
}

/*
 * An accept and a cancel action for each of three prompts, numbered 1 to 6 after Undefined.
 */
namespace Assets.Scripts.Rating.Enumerations
{
    /// <summary>
    /// Rating scene button actions.
    /// </summary>
    public enum RatingSceneAction
    {
        Undefined = 0,

        EnjoymentAccept = 1,

        EnjoymentCancel = 2,

        RatingAccept = 3,

        RatingCancel = 4,

        FeedbackAccept = 5,

        FeedbackCancel = 6
    }
}

namespace Assets.Scripts.Rating.Enumerations
{
    /// <summary>
    /// Rating scene states, three pages each moving in, idle and moving out.
    /// </summary>
    public enum RatingSceneState
    {
        Undefined = 0,

        EnjoymentMovingIn = 1,

        EnjoymentIdle = 2,

        EnjoymentMovingOut = 3,

        RatingMovingIn = 4,

        RatingIdle = 5,

        RatingMovingOut = 6,

        FeedbackMovingIn = 7,

        FeedbackIdle = 8,

        FeedbackMovingOut = 9
    }
}

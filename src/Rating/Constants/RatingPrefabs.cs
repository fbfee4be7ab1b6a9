/*
 * Prefab paths for the rating dialog, grouped by step. The enjoyment, rating and feedback steps
 * each have an accept button, a cancel button and a decoration. RatingConfiguration pairs each
 * path with a screen position and a delay.
 */
namespace Assets.Scripts.Rating.Constants
{
    public class RatingPrefabs
    {
        public const string ButtonEnjoymentAccept = "prefabs/rating/buttons/button_accept_enjoyment";
        public const string ButtonEnjoymentCancel = "prefabs/rating/buttons/button_cancel_enjoyment";
        public const string DecorationEnjoyment = "prefabs/rating/decorations/decoration_enjoyment";

        public const string ButtonRatingAccept = "prefabs/rating/buttons/button_accept_rating";
        public const string ButtonRatingCancel = "prefabs/rating/buttons/button_cancel_rating";
        public const string DecorationRating = "prefabs/rating/decorations/decoration_rating";

        public const string ButtonFeedbackAccept = "prefabs/rating/buttons/button_accept_feedback";
        public const string ButtonFeedbackCancel = "prefabs/rating/buttons/button_cancel_feedback";
        public const string DecorationFeedback = "prefabs/rating/decorations/decoration_feedback";
    }
}

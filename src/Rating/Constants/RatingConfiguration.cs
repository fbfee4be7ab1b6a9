/*
 * Builds the placement of each rating-dialog button and decoration. Every property starts from one
 * of three screen anchors and sets the prefab path from RatingPrefabs. Cancel buttons go to the
 * lower left, accept buttons to the lower right and decorations above the center, all with no
 * delay. Each access builds a new configuration from the current ScreenService values, so setting
 * Prefab on one result never changes another.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Rating.Constants
{
    public class RatingConfiguration
    {
        /// <summary>
        /// RatingButtonService passes these same properties to both Show and Hide, so each button
        /// is described identically in both calls.
        /// </summary>
        public static InitializationConfiguration ButtonEnjoymentCancel
        {
            get
            {
                var result = GetLeft();

                result.Prefab = RatingPrefabs.ButtonEnjoymentCancel;

                return result;
            }
        }

        public static InitializationConfiguration ButtonEnjoymentAccept
        {
            get
            {
                var result = GetRight();

                result.Prefab = RatingPrefabs.ButtonEnjoymentAccept;

                return result;
            }
        }

        public static InitializationConfiguration ButtonRatingCancel
        {
            get
            {
                var result = GetLeft();

                result.Prefab = RatingPrefabs.ButtonRatingCancel;

                return result;
            }
        }

        public static InitializationConfiguration ButtonRatingAccept
        {
            get
            {
                var result = GetRight();

                result.Prefab = RatingPrefabs.ButtonRatingAccept;

                return result;
            }
        }

        public static InitializationConfiguration ButtonFeedbackCancel
        {
            get
            {
                var result = GetLeft();

                result.Prefab = RatingPrefabs.ButtonFeedbackCancel;

                return result;
            }
        }

        public static InitializationConfiguration ButtonFeedbackAccept
        {
            get
            {
                var result = GetRight();

                result.Prefab = RatingPrefabs.ButtonFeedbackAccept;

                return result;
            }
        }

        public static InitializationConfiguration DecorationEnjoyment
        {
            get
            {
                var result = GetCenter();

                result.Prefab = RatingPrefabs.DecorationEnjoyment;

                return result;
            }
        }

        public static InitializationConfiguration DecorationFeedback
        {
            get
            {
                var result = GetCenter();

                result.Prefab = RatingPrefabs.DecorationFeedback;

                return result;
            }
        }

        public static InitializationConfiguration DecorationRating
        {
            get
            {
                var result = GetCenter();

                result.Prefab = RatingPrefabs.DecorationRating;

                return result;
            }
        }

        /// <summary>
        /// Offsets one unit right and one unit up from the lower-left corner; a corner at (-5, -3)
        /// places the button at (-4, -2). The two-argument Vector3 constructor leaves z at 0.
        /// </summary>
        private static InitializationConfiguration GetLeft()
        {
            var leftBottom = ScreenService.GetLeftBottom();

            var result = new InitializationConfiguration
            {
                Position = new Vector3(leftBottom.x + 1.0f, leftBottom.y + 1.0f),
                Delay = 0.0f,
            };

            return result;
        }

        /// <summary>
        /// Mirror of GetLeft: one unit left and one unit up from the lower-right corner, so a
        /// corner at (5, -3) gives (4, -2).
        /// </summary>
        private static InitializationConfiguration GetRight()
        {
            var rightBottom = ScreenService.GetRightBottom();

            var result = new InitializationConfiguration
            {
                Position = new Vector3(rightBottom.x - 1.0f, rightBottom.y + 1.0f),
                Delay = 0.0f,
            };

            return result;
        }

        /// <summary>
        /// Keeps the center's x and raises y by three units, so a center at (0, 0) places the
        /// decoration at (0, 3).
        /// </summary>
        private static InitializationConfiguration GetCenter()
        {
            var center = ScreenService.GetCenter();

            var result = new InitializationConfiguration
            {
                Position = new Vector3(center.x, center.y + 3.0f),
                Delay = 0.0f,
            };

            return result;
        }
    }
}

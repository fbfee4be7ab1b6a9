/*
 * Shows either the current score or the high score as text, chosen by TextType. The text is
 * rewritten only when the value from LevelElementScoreService changes.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Enumerations;
    using Services;
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelTextComponent : MonoBehaviour
    {
        /* Variables */

        private int previousCurrentScore;
        private int previousHighScore;
        private Text scoreText;
        public TextType TextType;

        /* Events */

        public void Start()
        {
            scoreText = GetComponent<Text>();
            // The cached previous scores start at 0, matching this initial text, so a score of 0
            // never triggers a redraw.
            scoreText.text = "0";
        }

        public void Update()
        {
            // Other TextType values leave the text untouched.
            switch (TextType)
            {
                case TextType.CurrentScore:
                    var currentScore = LevelElementScoreService.GetCurrentScore();
                    // Comparing with the cached value avoids rebuilding the string every frame.
                    if (previousCurrentScore == currentScore)
                        break;

                    previousCurrentScore = currentScore;
                    scoreText.text = currentScore.ToString();

                    break;

                case TextType.HighScore:
                    var highScore = LevelElementScoreService.GetHighScore();
                    if (previousHighScore == highScore)
                        break;

                    previousHighScore = highScore;
                    scoreText.text = highScore.ToString();

                    break;
            }
        }
    }
}

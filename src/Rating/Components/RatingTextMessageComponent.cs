/*
 * Types queued rating messages into the Text on the same object one letter at a time. Each message
 * is held until a newer one is waiting, then cleared so the next can start. Update runs the
 * adding, displaying and removing phases in that order. When none of the three flags is set, it
 * pulls the next message from RatingTextMessageService.
 */
using Assets.Scripts.Rating.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Rating.Components
{
    public class RatingTextMessageComponent : MonoBehaviour
    {
        private const float TimeDisplay = 1.0f;
        /// <summary>
        /// At 0.0001 seconds per letter, any ordinary frame time passes this interval, so in
        /// practice one letter is revealed per frame.
        /// </summary>
        private const float TimeLetterIn = 0.0001f;

        private string currentText = string.Empty;

        private float currentTime;

        private bool isAdding;
        private bool isDisplaying;
        private bool isRemoving;

        private Text targetText;

        public void Start()
        {
            // The Text label must sit on the same object as this component.
            targetText = GetComponent<Text>();

            targetText.text = string.Empty;
        }

        public void Update()
        {
            ProcessAdding();
            ProcessDisplaying();
            ProcessRemoving();

            if (isAdding || isDisplaying || isRemoving)
            {
                return;
            }

            BeginAdding();
        }

        private void BeginAdding()
        {
            if (!RatingTextMessageService.HasAny())
            {
                return;
            }

            currentTime = 0.0f;

            currentText = RatingTextMessageService.Pop();

            isAdding = true;
            isDisplaying = false;
            isRemoving = false;
        }

        private void ProcessAdding()
        {
            if (!isAdding)
            {
                return;
            }

            currentTime += Time.deltaTime;

            if (currentTime < TimeLetterIn)
            {
                return;
            }

            // The length already shown is the index of the next letter. With "Hi" queued and "H"
            // shown, index 1 gives Substring(0, 2) = "Hi"; on the next pass 2 <= 2 moves to
            // displaying. An empty message goes straight to displaying.
            var currentIndex = targetText.text.Length;

            if (currentText.Length <= currentIndex)
            {
                BeginDisplaying();

                return;
            }

            currentTime = 0.0f;

            targetText.text = currentText.Substring(0, currentIndex + 1);
        }

        private void BeginDisplaying()
        {
            currentTime = 0.0f;

            isAdding = false;
            isDisplaying = true;
            isRemoving = false;
        }

        private void ProcessDisplaying()
        {
            if (!isDisplaying)
            {
                return;
            }

            currentTime += Time.deltaTime;

            // Without another queued message the text stays on screen indefinitely; the one-second
            // minimum applies only once a newer message is waiting.
            if (!RatingTextMessageService.HasAny())
            {
                return;
            }

            if (currentTime < TimeDisplay)
            {
                return;
            }

            BeginRemoving();
        }

        private void BeginRemoving()
        {
            currentTime = 0.0f;

            isAdding = false;
            isDisplaying = false;
            isRemoving = true;
        }

        private void ProcessRemoving()
        {
            if (!isRemoving)
            {
                return;
            }

            // Clearing takes a single frame. BeginFinalize resets all flags, so the same Update
            // call reaches BeginAdding and starts the next message.
            targetText.text = string.Empty;

            BeginFinalize();
        }

        private void BeginFinalize()
        {
            isAdding = false;
            isDisplaying = false;
            isRemoving = false;
        }
    }
}

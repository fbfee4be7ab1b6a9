/*
 * Shows queued tutorial texts one at a time in a UI Text: each is typed in letter by letter, held,
 * then cleared. Three flags form a state machine, with all false meaning idle. Update runs the
 * adding, displaying and removing handlers in that order, and when idle pops the next text from
 * TutorialTextService. A shown text stays until another is queued.
 */
using Assets.Scripts.Tutorial.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Tutorial.Components
{
    public class TutorialTextComponent : MonoBehaviour
    {
        private const float TimeDisplay = 1f;
        /// <summary>
        /// This is shorter than any real frame, so in practice one letter is added per frame. At 60
        /// fps a 30-letter text takes about half a second.
        /// </summary>
        private const float TimeLetterIn = 0.0002f;

        private float currentTime;
        private string currentText = string.Empty;
        private bool isAdding;
        private bool isDisplaying;
        private bool isRemoving;
        private Text targetText;

        public void Start()
        {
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
            if (!TutorialTextService.HasAny())
            {
                return;
            }

            currentTime = 0f;
            currentText = TutorialTextService.Pop();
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

            // Progress is read back from the label itself, so the label must be empty when a text
            // starts. Start and ProcessRemoving both leave it empty.
            int currentLength = targetText.text.Length;

            if (currentText.Length <= currentLength)
            {
                // An empty popped text goes straight to displaying.
                BeginDisplaying();
                return;
            }

            currentTime = 0f;
            targetText.text = currentText.Substring(0, currentLength + 1);
        }

        private void BeginDisplaying()
        {
            currentTime = 0f;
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

            // Time keeps adding up while nothing is queued. If the next text arrives more than one
            // second later, the current text is removed on that same frame.
            if (!TutorialTextService.HasAny())
            {
                return;
            }

            if (currentTime < TimeDisplay)
            {
                return;
            }

            // ProcessRemoving runs after this in the same Update, so clearing the label,
            // finalizing and popping the next text all happen in one frame.
            BeginRemoving();
        }

        private void BeginRemoving()
        {
            currentTime = 0f;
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

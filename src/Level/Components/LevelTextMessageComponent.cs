/*
 * Shows queued messages from LevelTextMessageService one at a time through a small state machine:
 * idle, adding, displaying and removing. Adding writes the text and moves straight to displaying.
 * Displaying holds the message until another message is waiting and at least TimeDisplay seconds
 * have passed. Removing returns to idle so that the next message is popped. The text is replaced
 * but never blanked, so the last message stays on screen.
 */
namespace Assets.Scripts.Level.Components
{
    using Services;
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelTextMessageComponent : MonoBehaviour
    {
        /* Constants */

        private const float TimeDisplay = 1;

        /* Variables */

        private float currentTime;
        private string currentText = string.Empty;
        private bool isAdding;
        private bool isDisplaying;
        private bool isRemoving;
        private Text targetText;

        /* Events */

        public void Start()
        {
            targetText = GetComponent<Text>();
            targetText.text = string.Empty;
        }

        public void Update()
        {
            ProcessAdding();
            ProcessDisplaying();
            // This order lets several states run in one frame. When displaying ends, removing and
            // the idle pop all happen in the same Update, and the new text appears on the next
            // frame.
            ProcessRemoving();

            if (isAdding || isDisplaying || isRemoving)
                return;

            BeginAdding();
        }

        /* Add */

        private void BeginAdding()
        {
            // Get
            if (!LevelTextMessageService.HasAny())
                return;

            currentTime = 0;
            currentText = LevelTextMessageService.Pop();
            isAdding = true;
            isDisplaying = false;
            isRemoving = false;
        }

        private void ProcessAdding()
        {
            if (!isAdding)
                return;

            targetText.text = currentText;

            // Finalize
            BeginDisplaying();
        }

        /* Display */

        private void BeginDisplaying()
        {
            currentTime = 0;
            isAdding = false;
            isDisplaying = true;
            isRemoving = false;
        }

        private void ProcessDisplaying()
        {
            if (!isDisplaying)
                return;

            currentTime += Time.deltaTime;

            // With nothing waiting, the current message stays shown however long it has been up.
            if (!LevelTextMessageService.HasAny())
                return;

            // An empty message is replaced at once, without waiting the full second.
            if (currentTime < TimeDisplay && currentText != string.Empty)
                return;

            BeginRemoving();
        }

        /* Remove */

        private void BeginRemoving()
        {
            currentTime = 0;
            isAdding = false;
            isDisplaying = false;
            isRemoving = true;
        }

        private void ProcessRemoving()
        {
            if (!isRemoving)
                return;

            // Finalize
            BeginFinalize();
        }

        /* Finalize */

        private void BeginFinalize()
        {
            isAdding = false;
            isDisplaying = false;
            isRemoving = false;
        }
    }
}

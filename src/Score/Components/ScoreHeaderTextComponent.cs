/*
 * Types score header messages from ScoreTextService into a Text letter by letter, shows each one
 * and clears it when another is waiting. Update runs adding, displaying and removing in that
 * order, then pops the next message once all three flags are false, so a swap between messages can
 * happen within one frame.
 */
using Assets.Scripts.Reload.Services;
using Assets.Scripts.Score.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Score.Components
{
  internal class ScoreHeaderTextComponent : MonoBehaviour
  {
    /// <summary>
    /// Seconds per letter. This is usually below one frame's deltaTime, so most frames add a single
    /// letter.
    /// </summary>
    private const float TimeLetterIn = 0.0002f;
    private const float TimeDisplay = 1.0f;    

    private bool isAdding;
    private bool isDisplaying;
    private bool isRemoving;

    private float currentTime;
    private Text targetText;
    private string currentText = string.Empty;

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

      if (!isAdding && !isDisplaying && !isRemoving)
      {
        BeginAdding();
      }
    }

    private void BeginAdding()
    {
      if (!ScoreTextService.HasAny())
      {
        return;
      }

      currentTime = 0.0f;
      currentText = ScoreTextService.Pop();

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

      // The length already shown decides the next prefix. With "Win" shown as "Wi", the next step
      // sets "Win" and the step after that starts displaying.
      var length = targetText.text.Length;
      if (currentText.Length <= length)
      {
        BeginDisplaying();
        return;
      }

      currentTime = 0.0f;
      targetText.text = currentText.Substring(0, length + 1);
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

      // With nothing queued, the message stays up indefinitely; otherwise it is replaced after
      // TimeDisplay, one second.
      if (!ScoreTextService.HasAny())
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

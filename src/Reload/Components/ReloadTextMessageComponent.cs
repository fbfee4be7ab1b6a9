/*
 * Types queued reload messages into a Text one letter at a time, holds each one, then blanks it
 * before the next. Update runs the adding, displaying and removing phases in that order, so a
 * phase change made by one step is handled later in the same frame. When all three flags are
 * false, the next message is popped from ReloadTextMessageService.
 */
using Assets.Scripts.Reload.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Reload.Components
{
  public class ReloadTextMessageComponent : MonoBehaviour
  {
    /// <summary>
    /// Delay per letter in seconds. It is far below a usual frame's deltaTime, so normally one
    /// letter is added per frame.
    /// </summary>
    private const float TimeLetterIn = 0.0001f;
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
      if (!ReloadTextMessageService.HasAny())
      {
        return;
      }

      currentTime = 0.0f;
      currentText = ReloadTextMessageService.Pop();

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

      // Progress is read back from the Text itself. For "Hi" the frames show "H", then "Hi", and
      // the third frame finds length 2 and switches to displaying; an empty message goes straight
      // to displaying.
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

      // A finished message stays on screen until another is queued and at least TimeDisplay has
      // passed.
      if (!ReloadTextMessageService.HasAny())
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

/*
 * While Enabled is set, shows recent Unity log messages in a text area at the top of the screen.
 * Messages arrive through Unity's main-thread log event and are stored under their arrival time.
 * Each OnGUI lists them oldest first and drops entries older than five seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class GuiLoggerComponent : MonoBehaviour
    {
        private const int LogDuration = 5000;

        private readonly Dictionary<DateTime, string> logHistory = new Dictionary<DateTime, string>();

        public bool Enabled;

        public void OnEnable()
        {
            // The subscription depends on Enabled at enable time, and OnDisable reads it again to
            // decide whether to unsubscribe.
            if (Enabled) Application.logMessageReceived += OnLogMessageReceived;
        }

        public void OnDisable()
        {
            if (Enabled) Application.logMessageReceived -= OnLogMessageReceived;
        }


        public void OnLogMessageReceived(string message, string stack, LogType type)
        {
            // Entries are keyed by timestamp, so messages in time order are shown oldest first; a
            // message in the same tick as an earlier one takes the next free tick.
            if (!Enabled) return;
            var time = DateTime.Now;
            while (logHistory.ContainsKey(time)) time = time.AddTicks(1);
            logHistory.Add(time, message);
        }

        public void OnGUI()
        {
            var time = DateTime.Now;
            var keys = logHistory.Keys.OrderBy(o => o).ToList();

            var builder = new StringBuilder();
            for (var index = 0; index < keys.Count; index++)
            {
                var key = keys[index];
                var value = logHistory[key];

                // An expired entry is removed but still shown in this pass, so it appears one last
                // time. Removing during the loop works because the keys were copied to a list
                // first.
                if ((time - key).TotalMilliseconds > LogDuration) logHistory.Remove(key);

                builder.AppendLine(value);
            }

            if (builder.Length > 0)
            {
                var position = new Rect(5, 5, Screen.width - 5, 200);

                // This sets the font size on the current GUI skin's text area style, so every text
                // area drawn with that skin gets it too.
                GUI.skin.textArea.fontSize = 25;
                GUI.TextArea(position, builder.ToString());
            }
        }
    }
}

/*
 * Shows a smoothed frame time and frame rate in the top-left corner of the screen.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class GuiFpsCounterComponent : MonoBehaviour
    {
        private float deltaTime;

        public void Update()
        {
            // This is an exponential moving average that moves 10% toward each new frame time:
            // 0.02 with a 0.03 frame gives 0.021.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        }

        public void OnGUI()
        {
            var w = Screen.width;
            var h = Screen.height;

            var style = new GUIStyle();

            var rect = new Rect(0, 0, w, h * 2 / 100);
            style.alignment = TextAnchor.UpperLeft;
            // Font size and label height are 2% of screen height by integer division: 1080 pixels
            // gives 21.
            style.fontSize = h * 2 / 100;
            style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
            var msec = deltaTime * 1000.0f;
            var fps = 1.0f / deltaTime;
            var text = $"{msec:0.0} ms ({fps:0.} fps)";
            GUI.Label(rect, text, style);
        }
    }
}

/*
 * Computes key points of the main orthographic camera's view in world units, measured from the
 * world origin. The vertical half-extent is orthographicSize and the horizontal half-extent is
 * that value times the camera aspect. Each method reads Camera.main on every call, so results
 * follow changes to camera size or aspect, and it fails if no camera is tagged MainCamera. The
 * points match the visible edges only while the camera is centred on the origin.
 */
namespace Assets.Scripts.Common.Services
{
    using UnityEngine;

    public static class ScreenService
    {
        /* Public */

        public static Vector3 GetCenter()
        {
            // A fixed origin point that does not read the camera.
            return
                new Vector3(0, 0);
        }

        /* Cameras */

        public static Vector3 GetLeftTop()
        {
            var orthographicSize = Camera.main.orthographicSize;
            // Example: size 5 with aspect 16/9 gives a half-width of about 8.89, so the left-top
            // corner is (-8.89, 5).
            var orthographicSizeWidth = orthographicSize * Camera.main.aspect;
            return
                new Vector3(-1 * orthographicSizeWidth, orthographicSize);
        }

        public static Vector3 GetRightTop()
        {
            var orthographicSize = Camera.main.orthographicSize;
            var orthographicSizeWidth = orthographicSize * Camera.main.aspect;
            return
                new Vector3(orthographicSizeWidth, orthographicSize);
        }

        public static Vector3 GetCenterTop()
        {
            var orthographicSize = Camera.main.orthographicSize;
            return
                new Vector3(0f, 1f * orthographicSize);
        }

        public static Vector3 GetCenterBottom()
        {
            var orthographicSize = Camera.main.orthographicSize;
            return
                new Vector3(0f, -1f * orthographicSize);
        }

        public static Vector3 GetLeftBottom()
        {
            var orthographicSize = Camera.main.orthographicSize;
            var orthographicSizeWidth = orthographicSize * Camera.main.aspect;
            return
                new Vector3(-1 * orthographicSizeWidth, -1 * orthographicSize);
        }

        public static Vector3 GetRightBottom()
        {
            var orthographicSize = Camera.main.orthographicSize;
            var orthographicSizeWidth = orthographicSize * Camera.main.aspect;
            return
                new Vector3(orthographicSizeWidth, -1 * orthographicSize);
        }
    }
}

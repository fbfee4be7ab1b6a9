/*
 * Caps the frame rate at 30 or 60 frames per second. Each method turns vertical sync off first,
 * because targetFrameRate is ignored while vertical sync is on.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public static class FpsService
    {
        public static void SetMinimum()
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 30;
        }

        public static void SetMaximum()
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 60;
        }
    }
}

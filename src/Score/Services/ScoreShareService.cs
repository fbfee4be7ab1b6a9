/*
 * Captures a square from the middle of the main camera's view, saves it as a PNG under the app's
 * persistent data folder, and hands that file to the Android share sheet. TakeScreenshotAndShare
 * sets the order: the file is written and its path returned before Share builds the intent,
 * because the intent carries only a file URI. Share goes through Unity's Java bridge, so it works
 * only on an Android player.
 */
using Assets.Scripts.Common.Services;
using System;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Score.Services
{
    public static class ScoreShareService
    {
        public static void TakeScreenshotAndShare()
        {
            var screenShootPath = TakeScreenShot();
            Share(screenShootPath);
        }

        private static void Share(string path)
        {
            var intentClass = new AndroidJavaClass("android.content.Intent");
            var intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "image/*");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "BinaryStack: Can you beat this score?");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "BinaryStack: Can you beat this score?");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Can you beat this #score? Try #BinaryStack now http://binarystack.example and try to beat me!");

            var uriClass = new AndroidJavaClass("android.net.Uri");
            var fileObject = new AndroidJavaObject("java.io.File", path);
            // Uri.fromFile gives a file-scheme URI for the saved PNG. The exists check only feeds
            // the log lines and does not stop sharing when the file is missing.
            var imageUri = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
            var fileExist = fileObject.Call<bool>("exists");
            LoggerService.Log($"Path: {path}");
            LoggerService.Log($"File exist: {fileExist}");

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), imageUri);

            var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // The intent is started from Unity's current activity, because startActivity needs an
            // Android context.
            var unityPlayerObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            unityPlayerObject.Call("startActivity", intentObject);
        }

        private static string TakeScreenShot()
        {
            var attachedCamera = Camera.main;
            var allHeight = Camera.main.pixelHeight;
            var allWidth = Camera.main.pixelWidth;

            LoggerService.Log($"{allHeight} {allWidth}");

            // Crops a square whose side is half the screen height, centred on screen. For
            // 1920x1080: centerX = 960 - 270 = 690, centerY = 270, size = 540. Integer division
            // drops any remainder.
            var centerX = (allWidth / 2) - (allHeight / 4);
            var centerY = allHeight / 4;
            var centerSize = allHeight / 2;

            var renderTexture = new RenderTexture(allWidth, allHeight, 24);
            attachedCamera.targetTexture = renderTexture;
            var targetImage = new Texture2D(centerSize, centerSize, TextureFormat.RGB24, false);
            attachedCamera.Render();
            // ReadPixels copies from the active RenderTexture, so the camera's target has to be
            // made active first. Both are reset afterwards so the camera draws to the screen
            // again.
            RenderTexture.active = renderTexture;
            targetImage.ReadPixels(new Rect(centerX, centerY, centerSize, centerSize), 0, 0);

            attachedCamera.targetTexture = null;
            RenderTexture.active = null;
            UnityEngine.Object.Destroy(renderTexture);

            var bytes = targetImage.EncodeToPNG();
            UnityEngine.Object.Destroy(targetImage);
            var path = GetPath();
            File.WriteAllBytes(path, bytes);

            return path;
        }

        private static string GetPath()
        {
            // A timestamp to the second gives each share its own file name. Two shares within the
            // same second write to the same path.
            var date = DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss");
            var path = $"{Application.persistentDataPath}/binary.stack.score.{date}.png";
            return path;
        }
    }
}

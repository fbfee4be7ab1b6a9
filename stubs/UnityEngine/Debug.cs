// Stand-ins for Unity's Debug, Application, Screen, SystemInfo and QualitySettings. Logs are printed
// and raised on both of Application's log events; the host sets the player settings and the screen.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public enum SystemLanguage
    {
        English = 10,
        Polish = 30
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message?.ToString(), string.Empty, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message?.ToString(), string.Empty, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message?.ToString(), string.Empty, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Write($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static void Write(string message, string stackTrace, LogType type)
        {
            Host.Print(type == LogType.Log ? message : $"{type}: {message}");
            Application.RaiseLog(message, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string dataPath;

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        public static string identifier { get; set; } = string.Empty;

        public static string version { get; set; } = string.Empty;

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get { return dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-player", identifier); }
            set { dataPath = value; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pl" ? SystemLanguage.Polish : SystemLanguage.English; }
        }

        public static void OpenURL(string url)
        {
            Host.Print($"OpenURL: {url}");
        }

        public static void Quit()
        {
            Host.Print("Application.Quit");
            Host.QuitRequested = true;
        }

        internal static void RaiseLog(string message, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(message, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(message, stackTrace, type);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;

        public static int height { get; internal set; } = 1920;
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return $"{Environment.MachineName} ({RuntimeInformation.OSArchitecture})"; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}

// Stand-in for Firebase Analytics' FirebaseAnalytics: nothing is sent; each call prints one line
// with what it was given.
namespace Firebase.Analytics
{
    using UnityEngine;

    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Host.Print($"Firebase Analytics: screen {screenName} ({screenClass})");
        }

        public static void LogEvent(string name)
        {
            Host.Print($"Firebase Analytics: event {name}");
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Host.Print($"Firebase Analytics: event {name} {parameterName}={parameterValue}");
        }
    }
}

/*
 * Thin wrapper over Firebase Analytics for screen and event logging. It holds no state, so
 * Instance simply returns a new object on each call and any instance behaves the same.
 */
using Firebase.Analytics;

namespace Assets.Scripts.Common.Services
{
    public class AnalyticsService
    {
        public AnalyticsService()
        {
        }

        public static AnalyticsService Instance()
        {
            var instance = new AnalyticsService();

            return instance;
        }

        public void LogScreen(string screenName, string screenClass)
        {
            FirebaseAnalytics.SetCurrentScreen(screenName, screenClass);
        }

        public void LogEvent(string name)
        {
            FirebaseAnalytics.LogEvent(name);
        }

        public void LogEvent(string name, string parameterName, string parameterValue)
        {
            FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);
        }
    }
}

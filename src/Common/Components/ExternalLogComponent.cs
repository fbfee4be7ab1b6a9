/*
 * Forwards log messages of every type except plain Log to ExternalLogService. The first Awake of
 * any instance subscribes a handler to Unity's threaded log event, once per run. ShouldLog filters
 * and de-duplicates each message. The handler then wraps it with application, platform, build,
 * device, system and session identifiers under the Error group and posts it with its text, type
 * and stack trace.
 */
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class ExternalLogComponent : MonoBehaviour
    {
        private const string GroupError = "Error";

        private static readonly List<string> ReportedMessages = new List<string>();

        private static bool isExceptionHandlingSetup;

        public void Awake()
        {
            // The flag is static, so later instances and scene reloads add no second handler; the
            // handler stays bound to the first instance.
            if (isExceptionHandlingSetup) return;
            isExceptionHandlingSetup = true;

            // The threaded event can call the handler off the main thread, which is why ShouldLog
            // locks its list.
            Application.logMessageReceivedThreaded += HandleLogThreaded;
        }

        private void HandleLogThreaded(string log, string stackTrace, LogType type)
        {
            if (!ShouldLog(log, type))
                return;

            var model = new ExternalLogModel
            {
                IsEncoded = false,
                Application = ApplicationIdentityService.GetApplicationCode(),
                Platform = ApplicationIdentityService.GetPlatformCode(),
                Build = ApplicationIdentityService.GetApplicationVersion(),
                Device = ApplicationIdentityService.GetDeviceCode(),
                System = ApplicationIdentityService.GetSystemCode(),
                Group = GroupError,
                DeviceKey = ApplicationIdentityService.GetApplicationKey().ToString(),
                SessionKey = ApplicationIdentityService.GetSessionKey().ToString(),
                Message = FormatMessage(log, stackTrace, type)
            };

            ExternalLogService.PostMessage(model);
        }

        private static bool ShouldLog(string log, LogType type)
        {
            // Plain Log messages are never reported; warnings, asserts, errors and exceptions all
            // go under the Error group.
            if (type == LogType.Log)
                return false;

            // Deduplication uses the full message text and lasts for the whole run, so each
            // distinct message is posted once. The list is locked, as logs may come from any
            // thread.
            lock (ReportedMessages)
            {
                if (ReportedMessages.Contains(log))
                    return false;

                ReportedMessages.Add(log);
            }

            return true;
        }

        private static string FormatMessage(string log, string stackTrace, LogType type)
        {
            var builder = new StringBuilder();
            builder.AppendLine($"Message: {log}");
            builder.AppendLine($"Type: {type}");
            // An empty or null stack trace leaves out the StackTrace line; the Message and Type
            // lines are always present.
            if (string.IsNullOrEmpty(stackTrace)) return builder.ToString();

            builder.AppendLine($"StackTrace: {stackTrace}");

            return builder.ToString();
        }
    }
}

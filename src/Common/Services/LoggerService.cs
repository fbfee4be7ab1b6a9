/*
 * Writes a message to the Unity console. When IsMultiLine is set, the message is prefixed by a
 * line naming the type and method that called Log, found by walking the call stack.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class LoggerService
    {
        public static bool IsMultiLine = false;

        public static void Log(string message)
        {
            // Obtaining information.
            var callerType = GetCallerType();
            // Both stack walks run on every call, even when IsMultiLine is false and the names go
            // unused.
            var callerMethod = GetCallerMethod();

            // Formatting message.
            var output = new StringBuilder();
            if (IsMultiLine)
            {
                output.AppendLine(string.Format("[{0}.{1}]", callerType, callerMethod));
            }

            output.Append(message);

            // Logging message.
            UnityEngine.Debug.Log(output.ToString());
        }

        private static string GetCallerMethod()
        {
            var stackTrace = new StackTrace();
            // Frame 0 is this helper and frame 1 is Log, so frame 2 is Log's caller. Calling these
            // helpers from anywhere other than Log would name the wrong method.
            var callingMethodName = stackTrace.GetFrame(2).GetMethod().Name;
            return callingMethodName;
        }

        private static string GetCallerType()
        {
            var stackTrace = new StackTrace();
            var declaringType = stackTrace.GetFrame(2).GetMethod().DeclaringType;
            // A method with no declaring type gives an empty type name, so the prefix reads like
            // [.Run].
            var callingTypeName = declaringType != null ? declaringType.Name : string.Empty;
            return callingTypeName;
        }
    }
}

/*
 * Turns one log model into a JSON object text with ten keys and adds it, together with the logs
 * endpoint, to the HttpQueueService list. The request itself is made by whatever code later reads
 * that queue. Every value is written inside quotes, booleans and numbers included.
 */
using Assets.Scripts.Common.Models;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    /// <summary>
    /// Builds one log report as a JSON text and queues it through HttpQueueService; the send
    /// happens elsewhere.
    /// </summary>
    public class ExternalLogService
    {
        private const string ServiceUrl = "http://game-services.example/api/logs";

        public static void PostMessage(ExternalLogModel model)
        {
            // Preparing JSON.
            var json = new StringBuilder();
            json.Append("{ ");
            json.AppendFormat(" \"IsEncoded\": \"{0}\", ", model.IsEncoded);
            json.AppendFormat(" \"Application\": \"{0}\", ", model.Application);
            json.AppendFormat(" \"Platform\": \"{0}\", ", model.Platform);
            json.AppendFormat(" \"Build\": \"{0}\", ", model.Build);
            json.AppendFormat(" \"Device\": \"{0}\", ", model.Device);
            json.AppendFormat(" \"System\": \"{0}\", ", model.System);
            json.AppendFormat(" \"Group\": \"{0}\", ", model.Group);
            json.AppendFormat(" \"DeviceKey\": \"{0}\", ", model.DeviceKey);
            json.AppendFormat(" \"SessionKey\": \"{0}\", ", model.SessionKey);
            // Only the message goes through JavaScriptStringEncode, which escapes quotes,
            // backslashes and control characters so free text cannot end the quoted value early.
            // It is the last key, so no comma follows it.
            json.AppendFormat(" \"Message\": \"{0}\" ", System.Web.HttpUtility.JavaScriptStringEncode(model.Message));
            json.Append(" }");

            // Preparin http queue item.
            var item = new HttpQueueItem
            {
                Url = ServiceUrl,
                Data = json.ToString()
            };
            // Push only appends, so the item waits until a consumer takes it with Pop and Remove.
            HttpQueueService.Push(item);
        }
    }
}

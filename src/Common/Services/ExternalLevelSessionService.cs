using Assets.Scripts.Common.Models;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    /// <summary>
    /// Builds one level-session report by hand as a JSON text and hands it to
    /// HttpQueueService; nothing is sent from here.
    /// </summary>
    public class ExternalLevelSessionService
    {
        private const string ServiceUrl = "http://game-services.example/api/binary-stack/level-session/add";

        /// <summary>
        /// Every field is written inside quotes, so numbers and booleans reach the backend as text,
        /// such as "12" or "True".
        /// </summary>
        public static void PostLevelSession(ExternalLevelSessionModel model)
        {
            // Preparing JSON.
            var json = new StringBuilder();
            // Field order here is the order of keys in the payload; each entry but the last ends
            // with a comma and a space.
            json.Append("{ ");
            json.AppendFormat(" \"UserCode\": \"{0}\", ", model.UserCode);
            json.AppendFormat(" \"SessionCode\": \"{0}\", ", model.SessionCode);
            json.AppendFormat(" \"ClientVersion\": \"{0}\", ", model.ClientVersion);
            json.AppendFormat(" \"Difficulty\": \"{0}\", ", model.Difficulty);
            json.AppendFormat(" \"Stage\": \"{0}\", ", model.Stage);
            json.AppendFormat(" \"Points\": \"{0}\", ", model.Points);
            json.AppendFormat(" \"Moves\": \"{0}\", ", model.Moves);
            json.AppendFormat(" \"UndosAvailable\": \"{0}\", ", model.UndosAvailable);
            json.AppendFormat(" \"UndosConsumed\": \"{0}\", ", model.UndosConsumed);
            json.AppendFormat(" \"IsHintActive\": \"{0}\", ", model.IsHintActive);
            json.AppendFormat(" \"IsPlayActive\": \"{0}\", ", model.IsPlayActive);
            json.AppendFormat(" \"IsBinary\": \"{0}\" ", model.IsBinary);
            json.Append(" }");

            // Preparin http queue item.
            var item = new HttpQueueItem
            {
                Url = ServiceUrl,
                Data = json.ToString()
            };

            // Queueing.
            HttpQueueService.Push(item);
        }
    }
}

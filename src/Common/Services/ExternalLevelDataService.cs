/*
 * Sends level data by building a JSON body from an ExternalLevelDataModel and pushing it onto
 * HttpQueueService. HttpQueueComponent later posts it to the fixed service URL.
 */
using System.Text;
using Assets.Scripts.Common.Models;

namespace Assets.Scripts.Common.Services
{
    public class ExternalLevelDataService
    {
        private const string ServiceUrl = "http://levelservices.example/api/binary-stack/level-data/add";

        public ExternalLevelDataService()
        {

        }

        public static void PostLevelData(ExternalLevelDataModel model)
        {
            var builder = new StringBuilder();
            builder.Append("{ ");
            builder.AppendFormat(" \"ClientVersion\": \"{0}\", ", model.ClientVersion);
            builder.AppendFormat(" \"UserCode\": \"{0}\", ", model.UserCode);
            builder.AppendFormat(" \"SessionCode\": \"{0}\", ", model.SessionCode);
            // Every value, numbers included, is written as a quoted JSON string. The GUIDs use
            // their default hyphenated format.
            builder.AppendFormat(" \"Difficulty\": \"{0}\", ", model.Difficulty);
            builder.AppendFormat(" \"Points\": \"{0}\", ", model.Points);
            builder.AppendFormat(" \"Moves\": \"{0}\" ", model.Moves);
            builder.Append(" }");

            var queueItem = new HttpQueueItem
            {
                Url = ServiceUrl,
                Data = builder.ToString()
            };

            HttpQueueService.Push(queueItem);
        }
    }
}

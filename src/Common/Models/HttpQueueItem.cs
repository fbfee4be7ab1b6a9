/*
 * One pending HTTP post: the target Url and the request body in Data, which HttpQueueComponent
 * sends as UTF-8 JSON.
 */
namespace Assets.Scripts.Common.Models
{
    public class HttpQueueItem
    {
        #region Constructors

        public HttpQueueItem()
        {

        }

        #endregion

        #region Properties

        public string Url { get; set; }

        public string Data { get; set; }

        #endregion
    }
}

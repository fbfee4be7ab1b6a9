/*
 * Posts queued HTTP items one at a time. Each frame with no request in flight, Update pops the
 * next HttpQueueItem from HttpQueueService and sends its Data as a UTF-8 JSON body to its Url. A
 * coroutine waits for the reply, then removes the item and clears the busy flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class HttpQueueComponent : MonoBehaviour
    {
        private bool isProcessing;

        /// <summary>
        /// Read by the coroutine when the request finishes. Update leaves it unchanged while
        /// isProcessing is set, so it still names the item being sent.
        /// </summary>
        private Models.HttpQueueItem item;

        public void Update()
        {
            if (this.isProcessing)
            {
                return;
            }

            this.item = HttpQueueService.Pop();

            if (this.item != null)
            {
                this.isProcessing = true;

                var headers = new Dictionary<string, string>
                {
                    { "Content-Type", "application/json" }
                };

                var requestData = Encoding.UTF8.GetBytes(this.item.Data);
                // Passing body bytes to WWW makes it send a POST.
                var www = new WWW(this.item.Url, requestData, headers);
                
                this.StartCoroutine(this.WaitForRequest(www));
            }
        }

        private IEnumerator WaitForRequest(WWW request)
        {
            while (!request.isDone)
            {
                // Yielding the WWW object suspends until the request finishes. The item is removed
                // whether or not error is set.
                yield return request;

                if (request.error == null)
                {
                    this.isProcessing = false;
                    HttpQueueService.Remove(this.item);
                }
                else
                {
                    this.isProcessing = false;
                    HttpQueueService.Remove(this.item);
                }
            }
        }
    }
}

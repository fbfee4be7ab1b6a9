// Stand-in for Unity's WWW: really POSTs the body with HttpClient (which honours http_proxy);
// isDone turns true only in a frame after the answer or the failure.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Unity's CustomYieldInstruction is an IEnumerator that coroutines step through; this one only
    /// declares keepWaiting.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WWW : CustomYieldInstruction
    {
        /// <summary>
        /// Unity's WWW has no timeout; here a request with no answer within 10 seconds fails and
        /// sets error.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private static readonly List<WWW> Pending = new List<WWW>();

        private readonly Task<string> request;

        private bool done;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            request = Post(url, postData, headers);
            Pending.Add(this);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return done; }
        }

        public string error { get; private set; }

        public string text { get; private set; }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        private static async Task<string> Post(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (var header in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            using (var response = await Client.SendAsync(message))
            {
                var body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}");
                return body;
            }
        }

        internal static void PollAll()
        {
            foreach (var www in Pending.Where(o => o.request.IsCompleted).ToList())
            {
                Pending.Remove(www);
                if (www.request.IsCompletedSuccessfully) www.text = www.request.Result;
                else www.error = www.request.Exception?.GetBaseException().Message ?? "Request cancelled";
                Host.Print($"POST {www.url}: {www.error ?? "done"}");
                www.done = true;
            }
        }
    }
}

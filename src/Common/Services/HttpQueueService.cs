/*
 * Holds pending HTTP requests in a static list created on first use. Push appends an item and Pop
 * returns the oldest without taking it out. Pop keeps returning the same item until it is deleted
 * with Remove.
 */
using Assets.Scripts.Common.Models;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Common.Services
{
    public class HttpQueueService
    {
        private static List<HttpQueueItem> items;

        public static void Push(HttpQueueItem item)
        {
            if (items == null)
            {
                items = new List<HttpQueueItem>();
            }

            items.Add(item);
        }

        public static HttpQueueItem Pop()
        {
            if (items == null)
            {
                items = new List<HttpQueueItem>();
            }

            // FirstOrDefault gives null when the queue is empty.
            var item = items.FirstOrDefault();
            return item;
        }

        public static void Remove(HttpQueueItem item)
        {
            items.Remove(item);
        }
    }
}

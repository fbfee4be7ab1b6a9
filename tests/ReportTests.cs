/*
 * Checks how reports leave the game. Items pushed onto HttpQueueService are posted during frames
 * to a local HttpListener, one at a time, and each stays at the head of the queue until an answer
 * comes back, good or failed. The model reports and the error report are checked by their JSON
 * bodies, read off the queue with TakeAll. TakeAll drains the queue with Pop, which returns the
 * head without removing it, followed by Remove; FramesUntil runs frames against a ten-second clock
 * because the posts finish in real time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;
using Xunit;
using Debug = UnityEngine.Debug;

namespace Tests
{
    public class ReportTests
    {
        [Fact]
        public async Task QueuedReportsArePostedAsJsonOneAtATimeAndDroppedAfterTheirAnswer()
        {
            Play.Start();
            // Empties whatever was queued before, so only the two items below are seen.
            TakeAll();
            // A port the system has just handed out, so the listener does not clash with one in
            // use.
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                var first = new HttpQueueItem { Url = $"http://127.0.0.1:{port}/first", Data = "{ \"Stage\": \"1\" }" };
                var second = new HttpQueueItem { Url = $"http://127.0.0.1:{port}/second", Data = "{ \"Stage\": \"3\" }" };
                HttpQueueService.Push(first);
                HttpQueueService.Push(second);

                var request = listener.GetContextAsync();
                // Posting happens only while frames run, so the request is waited for by running
                // frames, not by await alone.
                Assert.True(FramesUntil(() => request.IsCompleted));
                var context = await request;
                AssertPosted(context.Request, "/first", first.Data);

                // Unanswered, the first stays queued and the second waits.
                var next = listener.GetContextAsync();
                // Frames and real time both pass, enough for the second post to arrive if it were
                // sent.
                Host.Frames(30);
                await Task.Delay(300);
                Assert.False(next.IsCompleted);
                // The unanswered first is still the head.
                Assert.Same(first, HttpQueueService.Pop());

                // A failed answer drops the item as a good one does.
                context.Response.StatusCode = 500;
                // Answering 500 frees the queue: the second is posted and becomes the head.
                context.Response.Close();
                Assert.True(FramesUntil(() => next.IsCompleted));
                Assert.Same(second, HttpQueueService.Pop());
                context = await next;
                AssertPosted(context.Request, "/second", second.Data);

                context.Response.Close();
                // The second's answer removes it, leaving the queue empty.
                Assert.True(FramesUntil(() => HttpQueueService.Pop() == null));
            }
        }

        [Fact]
        public void LevelSessionAndLevelDataBodiesAreJsonWithTheModelsValues()
        {
            // No game run is needed, because the post calls only queue items, which are read
            // straight off the queue.
            TakeAll();
            var session = new ExternalLevelSessionModel
            {
                UserCode = Guid.NewGuid(), SessionCode = Guid.NewGuid(), ClientVersion = "1.4.101", Difficulty = 4,
                Stage = 3, Points = 96, Moves = 17, UndosAvailable = 1, UndosConsumed = 3,
                IsHintActive = true, IsPlayActive = false, IsBinary = true
            };
            var data = new ExternalLevelDataModel
            {
                UserCode = Guid.NewGuid(), SessionCode = Guid.NewGuid(), ClientVersion = "1.4.101", Difficulty = 6,
                Points = 2048, Moves = 250
            };

            ExternalLevelSessionService.PostLevelSession(session);
            ExternalLevelDataService.PostLevelData(data);

            // Items come out in the order they were posted, the session first.
            var items = TakeAll();
            Assert.Equal(2, items.Count);
            // Every value, Guid and bool included, appears as its ToString text inside a JSON
            // string.
            AssertBody(session, items[0].Data);
            AssertBody(data, items[1].Data);
        }

        [Fact]
        public void ALoggedErrorIsQueuedOnceAsJsonWithItsMessageAndTheGamesIdentity()
        {
            Play.Start();
            TakeAll();
            // A fresh Guid makes the text unlike any error logged before; the quotes and the
            // newline must survive JSON escaping.
            var error = $"Level {Guid.NewGuid():N} said \"no\"\nand stopped";

            Debug.LogError(error);
            Debug.LogError(error);
            Debug.Log("a plain log is not reported");
            Debug.LogError(error);

            // Three identical errors give one item, and the plain log gives none.
            var item = Assert.Single(TakeAll());
            using (var body = JsonDocument.Parse(item.Data))
            {
                var json = body.RootElement;
                var newLine = Environment.NewLine;
                // The message is wrapped with its type, each line ending in Environment.NewLine.
                Assert.Equal($"Message: {error}{newLine}Type: Error{newLine}", json.GetProperty("Message").GetString());
                Assert.Equal("Error", json.GetProperty("Group").GetString());
                Assert.Equal("False", json.GetProperty("IsEncoded").GetString());
                Assert.Equal(ApplicationIdentityService.GetApplicationCode(), json.GetProperty("Application").GetString());
                Assert.Equal(ApplicationIdentityService.GetApplicationVersion(), json.GetProperty("Build").GetString());
                Assert.Equal(ApplicationIdentityService.GetApplicationKey().ToString(), json.GetProperty("DeviceKey").GetString());
                Assert.Equal(ApplicationIdentityService.GetSessionKey().ToString(), json.GetProperty("SessionKey").GetString());
            }
        }

        private static void AssertPosted(HttpListenerRequest request, string path, string body)
        {
            Assert.Equal("POST", request.HttpMethod);
            Assert.Equal(path, request.Url.AbsolutePath);
            Assert.Equal("application/json", request.ContentType);
            using (var reader = new StreamReader(request.InputStream)) Assert.Equal(body, reader.ReadToEnd());
        }

        /// <summary>Every property of the model is in the body, in quotes, as its value's text.</summary>
        private static void AssertBody(object model, string body)
        {
            using (var document = JsonDocument.Parse(body))
            {
                var json = document.RootElement;
                var properties = model.GetType().GetProperties();
                // Equal counts mean the body has no field beyond the model's properties.
                Assert.Equal(properties.Length, json.EnumerateObject().Count());
                foreach (var property in properties)
                    Assert.Equal(property.GetValue(model).ToString(), json.GetProperty(property.Name).GetString());
            }
        }

        private static List<HttpQueueItem> TakeAll()
        {
            var items = new List<HttpQueueItem>();
            // Pop alone would keep returning the same head; Remove moves past it, and an empty
            // queue yields an empty list.
            for (var item = HttpQueueService.Pop(); item != null; item = HttpQueueService.Pop())
            {
                HttpQueueService.Remove(item);
                items.Add(item);
            }
            return items;
        }

        /// <summary>Runs frames until the condition holds, for at most ten seconds.</summary>
        private static bool FramesUntil(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            // Sleep(1) between frames leaves time for background network work; the clock caps the
            // wait at ten seconds however fast frames run.
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Host.Frame();
                Thread.Sleep(1);
            }
            // Checked once more, so a condition met at the deadline still counts.
            return condition();
        }

        private static int FreePort()
        {
            // Port 0 asks the system for any free port; the probe reads it and stops so that
            // HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}

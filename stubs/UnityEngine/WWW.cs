// Stand-in for Unity's WWW: an HTTP POST made with HttpClient on a background task. A coroutine that
// yields it waits, frame after frame, until the answer is in; then bytes holds the body, and error
// says what failed (null when the server answered with success). While it waits, each frame takes
// up to its own length of real time, as frames do in Unity, so that the answer can come in.
// EscapeURL makes a text fit for a URL's query.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : YieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task sending;
        private volatile bool done;

        public byte[] bytes { get; private set; }
        public string error { get; private set; }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (var header in headers)
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            sending = Task.Run(() => Send(request));
        }

        /// <summary>The text with each character that a URL's query may not hold escaped, a space as '+'.</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        internal override bool keepWaiting
        {
            get
            {
                sending.Wait(TimeSpan.FromSeconds(Time.deltaTime));
                return !done;
            }
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                HttpResponseMessage response = await client.SendAsync(request);
                bytes = await response.Content.ReadAsByteArrayAsync();
                error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                bytes = new byte[0];
                error = e.Message;
            }
            done = true;
        }
    }
}

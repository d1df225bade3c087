// Stand-in for the game engine's WWW and WWWForm: real HTTP GET and form POST through HttpClient.
// A coroutine that yields a WWW resumes when the answer has come.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : IDisposable
    {
        /// <summary>
        /// Each request gives up after 10 seconds and reports that through error; the engine's WWW
        /// sets no such time limit.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<HttpResponseMessage> request;
        byte[] data;
        string failure;
        bool answered;

        public WWW(string url) : this(() => http.GetAsync(url)) { }
        public WWW(string url, WWWForm form) : this(() => http.PostAsync(url, new FormUrlEncodedContent(form.fields))) { }

        WWW(Func<Task<HttpResponseMessage>> send)
        {
            try { request = send(); }
            catch (Exception e) { request = Task.FromException<HttpResponseMessage>(e); }
        }

        internal void Wait()
        {
            if (answered) return;
            answered = true;
            try
            {
                var response = request.GetAwaiter().GetResult();
                data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { failure = e.GetBaseException().Message; data = new byte[0]; }
        }

        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return data; } }
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => new Texture2D { bytes = bytes };
        public void Dispose() { if (request.IsCompletedSuccessfully) request.Result.Dispose(); }
    }
}
